/*
 * Builds the deck screen's view models from repositories and services: deck cards in slot order,
 * reserve cards the player owns outside the deck, undiscovered cards split into reachable ones and
 * locked groups per arena, plus counts and the deck's average energy cost. Arena definitions are
 * copied into a list once, at construction. The deck and the player's cards are fetched again on
 * each call, so results follow the repositories at call time. A card swap first writes the change
 * through the deck repository, then returns the API observable that sends the user's deck.
 */
using System.Linq;

namespace Ui.Screens.Deck.Presenter {
public class DeckUseCases : IDeckUseCases {
    private readonly Assets.Scripts.Domain.Repository.IUserRepository _userRepository;
    private readonly System.Collections.Generic.IEnumerable<Domain.Model.Card.CardDefinition> _cardDefinitions;
    private readonly Assets.Scripts.Domain.Repository.IPlayerCardCollectionApi _playerCardCollectionApi;
    private readonly IArenaConfigRepository _arenaConfigRepository;
    private readonly Assets.Scripts.Localization.ILocalizationManager _localizationManager;
    private readonly Domain.Service.IArenaService _arenaService;
    private readonly Domain.Model.IPlayerDeckRepository _playerDeckRepository;
    private readonly Domain.UseCase.IGetUserCardCollectionUseCase _getUserCardCollectionUseCase;
    private readonly System.Collections.Generic.List<Assets.Scripts.Domain.Model.Arena> _arenaDefinitions;

    public DeckUseCases(Data.Card.ICardDefinitionRepository cardDefinitionRepository, Assets.Scripts.Domain.Repository.IPlayerCardCollectionApi playerCardCollectionApi, Assets.Scripts.Domain.Repository.IArenaRepository arenaRepository, Assets.Scripts.Domain.Repository.IUserRepository userRepository, IArenaConfigRepository arenaConfigRepository, Assets.Scripts.Localization.ILocalizationManager localizationManager, Domain.Service.IArenaService arenaService, Domain.Model.IPlayerDeckRepository playerDeckRepository, Domain.UseCase.IGetUserCardCollectionUseCase getUserCardCollectionUseCase) {
        _userRepository = userRepository;
        // ToList takes a snapshot, so arenas added to the repository later are not seen by this
        // instance.
        _arenaDefinitions = arenaRepository.GetAll().ToList();
        _playerCardCollectionApi = playerCardCollectionApi;
        _arenaConfigRepository = arenaConfigRepository;
        _localizationManager = localizationManager;
        _arenaService = arenaService;
        _playerDeckRepository = playerDeckRepository;
        _getUserCardCollectionUseCase = getUserCardCollectionUseCase;
        _cardDefinitions = cardDefinitionRepository.GetAll();
    }

    public Domain.Model.Card.CardDefinition GetCardDefinitionByCode(string code) {
        // First throws InvalidOperationException when no definition has the code.
        return _cardDefinitions.First(definition => definition.Code.Equals(code));
    }

    public System.Collections.Generic.List<Domain.Model.Card.PlayerCard> GetDeckCardViewModels() {
        Domain.Model.Deck.IDeck deck = GetPlayerDeck();
        System.Collections.Generic.List<Domain.Model.Card.PlayerCard> playerCards = GetPlayerCards();
        // Maps each slot, in slot order, to the owned card with the same code; a slot whose code
        // the player does not own yields a null entry.
        return deck.GetCardsSlots()
            .Select(slot => GetPlayerCardByCode(slot.Code, playerCards))
            .ToList();
    }

    public System.Collections.Generic.List<Domain.Model.Card.PlayerCard> GetReserveCardViewModels() {
        Domain.Model.Deck.IDeck deck = GetPlayerDeck();
        // Reserve cards are owned cards whose code is not among the deck codes; the deck's code
        // list is read again for each card.
        return GetPlayerCards()
            .Where(card => !deck.GetCardsCodes().Contains(card.Code))
            .ToList();
    }

    public System.Collections.Generic.List<Ui.Screens.Deck.View.Model.ToBeDiscoveredCardViewModel> GetToBeDiscoveredCardViewModels() {
        // Keeps cards the player has not found whose unlock arena is already reached, sorted by
        // UnlockAtLevel ascending.
        return GetCardDefinitionsToBeFound()
            .Where(definition => !IsCardLocked(definition))
            .OrderBy(definition => definition.UnlockAtLevel)
            .Select(definition => new Ui.Screens.Deck.View.Model.ToBeDiscoveredCardViewModel(definition.Code, definition.Rarity))
            .ToList();
    }

    private System.Collections.Generic.IEnumerable<Domain.Model.Card.CardDefinition> GetCardDefinitionsToBeFound() {
        // Lazy query: the player cards are fetched again for each definition, only when the result
        // is enumerated.
        return _cardDefinitions.Where(definition => !GetPlayerCards().Any(card => card.Code.Equals(definition.Code)));
    }

    public float GetDeckAverageEnergyCost() {
        Domain.Model.Deck.IDeck playerDeck = GetPlayerDeck();
        System.Collections.Generic.List<Domain.Model.Card.PlayerCard> playerCards = GetPlayerCards();
        // Float size makes the division fractional: 8 deck cards with total cost 28 give 3.5; an
        // empty deck gives 0/0, which is NaN for floats.
        float deckSize = playerDeck.GetCardsCodes().Count;
        return playerCards
            .Where(card => playerDeck.GetCardsCodes().Contains(card.Code))
            .Sum(card => card.EnergyCost) / deckSize;
    }

    private System.Collections.Generic.IEnumerable<Ui.Screens.Deck.View.Model.LockedCardViewModel> GetLockedCardViewModels() {
        // Locked cards are unfound definitions whose unlock arena lies beyond the player's current
        // arena.
        return GetCardDefinitionsToBeFound()
            .Where(IsCardLocked)
            .Select(definition => new Ui.Screens.Deck.View.Model.LockedCardViewModel(definition.Code, definition.UnlockAtArena));
    }

    public int GetUpgradeableCardsCount() {
        return GetPlayerCards().Count(card => card.CanUpgrade);
    }

    public UniRx.IObservable<bool> UpdatePlayerDeck(string cardCodeToAdd, string cardCodeToRemove) {
        Domain.Model.Deck.IDeck deck = GetPlayerDeck();
        System.Collections.Generic.List<Domain.Model.Deck.CardSlot> slots = new System.Collections.Generic.List<Domain.Model.Deck.CardSlot>(deck.GetCardsSlots());
        // The removed card's slot position is reused, so the added card takes its place in the
        // deck.
        int position = slots.Find(slot => slot.Code.Equals(cardCodeToRemove)).Position;
        // The local deck changes before the API call, and the returned observable is not
        // subscribed here.
        _playerDeckRepository.ChangeDeckCard(position, cardCodeToAdd);
        return _playerCardCollectionApi.UpdateDeck(_userRepository.Get());
    }

    public Ui.Screens.Deck.View.Model.DeckGroupViewModel GetDeckGroupViewModel() {
        return new Ui.Screens.Deck.View.Model.DeckGroupViewModel(GetDeckCardViewModels(), GetDeckAverageEnergyCost());
    }

    public Ui.Screens.Deck.View.Model.ReserveGroupViewModel GetReserveGroupViewModel() {
        return new Ui.Screens.Deck.View.Model.ReserveGroupViewModel(GetReserveCardViewModels(), GetPlayerCollectionSize(), GetAvailableCardsCount());
    }

    public System.Collections.Generic.List<Ui.Screens.Deck.View.Model.LockedCardGroupViewModel> GetLockedCardGroupViewModels() {
        // Drops cards whose unlock arena has no definition, so the arena lookup below always finds
        // a match. Sorting before GroupBy, which keeps first-seen order, gives ascending groups:
        // arenas 3, 2, 3 become [2] then [3, 3].
        return GetLockedCardViewModels()
            .Where(model => _arenaDefinitions.Any(arena => arena.Ordinal == model.UnlockAtArena))
            .OrderBy(model => model.UnlockAtArena)
            .GroupBy(model => model.UnlockAtArena)
            .Select(grouping => GetLockedCardGroupViewModel(grouping.Key, grouping.ToList(), _arenaDefinitions))
            .ToList();
    }

    private int GetPlayerCollectionSize() {
        return GetPlayerCards().Count;
    }

    private int GetAvailableCardsCount() {
        // Counts definitions whose unlock arena matches the ordinal of a known arena, whether or
        // not the player owns them.
        return _cardDefinitions.Count(definition => _arenaDefinitions.Any(arena => arena.Ordinal.Equals(definition.UnlockAtArena)));
    }

    private Ui.Screens.Deck.View.Model.LockedCardGroupViewModel GetLockedCardGroupViewModel(int arenaOrdinal, System.Collections.Generic.List<Ui.Screens.Deck.View.Model.LockedCardViewModel> viewModels, System.Collections.Generic.List<Assets.Scripts.Domain.Model.Arena> arenaDefinitions) {
        Assets.Scripts.Domain.Model.Arena arena = GetArenaDefinitionByOrdinal(arenaDefinitions, arenaOrdinal);
        string arenaText = GetLocalizedArenaTextByCode(arena.Code);
        return new Ui.Screens.Deck.View.Model.LockedCardGroupViewModel(viewModels, arenaText, arena.Code);
    }

    private string GetLocalizedArenaTextByCode(string arenaCode) {
        string titleKey = _arenaConfigRepository.GetTitleLocalizationKeyByCode(arenaCode);
        return _localizationManager.GetText(titleKey, 255);
    }

    private static Assets.Scripts.Domain.Model.Arena GetArenaDefinitionByOrdinal(System.Collections.Generic.List<Assets.Scripts.Domain.Model.Arena> arenaDefinitions, int arenaOrdinal) {
        return arenaDefinitions.FirstOrDefault(arena => arena.Ordinal == arenaOrdinal);
    }

    private Domain.Model.Deck.IDeck GetPlayerDeck() {
        return _playerDeckRepository.GetDeck();
    }

    public System.Collections.Generic.List<Domain.Model.Card.PlayerCard> GetPlayerCards() {
        return _getUserCardCollectionUseCase.GetPlayerCards();
    }

    private bool IsCardLocked(Domain.Model.Card.CardDefinition cardDefinition) {
        Assets.Scripts.Domain.Model.Arena currentArena = _arenaService.GetCurrentArenaForPlayer();
        // Strictly greater: with current arena ordinal 2, a card at arena 3 is locked and one at
        // arena 2 is not.
        return cardDefinition.UnlockAtArena > currentArena.Ordinal;
    }

    private Domain.Model.Card.PlayerCard GetPlayerCardByCode(string code, System.Collections.Generic.List<Domain.Model.Card.PlayerCard> playerCards) {
        // List.Find returns null when no card has the code.
        return playerCards.Find(card => card.Code.Equals(code));
    }
}
}
