using System.Linq;
using Assets.Scripts.Game.Factory;
using DeterministicSimulation;
using Domain.Model;
using Domain.UseCase;
using Entitas;
using PowerUps;
using Ui.Screens.Deck.Presenter;

namespace Game.Unit
{
    /// <summary>
    /// Puts the player's deck on the battlefield: every deck card becomes a unit, in deck order, so
    /// the unit of card i stands in base i. The first cards fill the hand's card slots, and their
    /// power-ups are the ones the player can use, the unit of card i with button i + 1; the other
    /// cards wait in the deck's reserve.
    /// </summary>
    public class CreatePlayerUnitSystem : IInitializeSystem
    {
        private const int HandSize = 4;
        private static readonly fint SlotCoolDown = fint.one;

        private readonly GameContext _gameContext;
        private readonly IEntityFactory _entityFactory;
        private readonly IGetSimulationUnitUseCase _getSimulationUnitUseCase;
        private readonly IDeckUseCases _deckUseCases;

        public CreatePlayerUnitSystem(Contexts contexts, IEntityFactory entityFactory,
            IGetSimulationUnitUseCase getSimulationUnitUseCase, IDeckUseCases deckUseCases)
        {
            _gameContext = contexts.game;
            _entityFactory = entityFactory;
            _getSimulationUnitUseCase = getSimulationUnitUseCase;
            _deckUseCases = deckUseCases;
        }

        public void Initialize()
        {
            var deckUnits = _deckUseCases.GetDeckCardViewModels()
                .Where(card => card != null)
                .Select(card => _getSimulationUnitUseCase.GetUnit(card.Code, card.Level))
                .ToList();
            var unitProvider = new CircularUnitProviderStrategy(deckUnits);
            _gameContext.CreateEntity().AddDeck(unitProvider);

            for (var i = 0; i < deckUnits.Count; i++)
            {
                var unit = _entityFactory.CreateUnit(deckUnits[i], false);
                if (i >= HandSize)
                {
                    unitProvider.Add(deckUnits[i]);
                    continue;
                }
                _entityFactory.CreateSlot(i, deckUnits[i], false, SlotCoolDown, SlotCoolDown);
                foreach (var powerUp in _gameContext.GetEntitiesWithOwner(unit.id.Id).Where(entity => entity.hasPowerUpIcon).ToList())
                {
                    powerUp.AddPowerUp(PowerUpSlots.OfBase(i));
                }
            }
        }
    }
}
