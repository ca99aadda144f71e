/*
 * An in-memory store of card definitions, keyed by code. Unlike arena storage, storing a
 * definition whose code already exists silently replaces the earlier one. Get uses the dictionary
 * indexer, so an unknown code throws KeyNotFoundException.
 */
using System.Collections.Generic;
using Assets.Scripts.Utils;
using Domain.Model.Card;

namespace Data.Card {
	public class CardDefinitionRepository : ICardDefinitionRepository {

		private readonly Dictionary<string, CardDefinition> _cardDefinitions;	

		public CardDefinitionRepository() {
			_cardDefinitions = new Dictionary<string, CardDefinition>();
		}

		public IEnumerable<CardDefinition> GetAll() {
			return _cardDefinitions.Values;
		}

		public void Store(IList<CardDefinition> cardDefinitions) {
			cardDefinitions.ForEach(SetCard);
		}

		public CardDefinition Get(string code) {
			return _cardDefinitions[code];
		}

		private void SetCard(CardDefinition cardDefinition) {
			_cardDefinitions[cardDefinition.Code] = cardDefinition;
		}
	}
}
