/*
 * Picks what the gameplay view shows when a match ends by testing a table of predicate-to-action
 * pairs against the MatchEndedComponent. A victory in the first level shows the first-level
 * victory message, and every other result does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Extensions;
using Game.MatchTermination;

namespace Ui.Screens.Battle
{
    public class MatchEndedMessagesResolver : IViewResolver<MatchEndedComponent>
    {
        /// <summary>
        /// Maps each condition to the view action it triggers. Default accepts any component, so
        /// Resolve always finds a matching entry and First never throws.
        /// </summary>
        private readonly Dictionary<Predicate<MatchEndedComponent>, Action> _strategies;
        private readonly GameContext _gameContext;

        public MatchEndedMessagesResolver(IGameplayView view, GameContext gameContext)
        {
            _gameContext = gameContext;
            _strategies = new Dictionary<Predicate<MatchEndedComponent>, Action>()
            {
                {IsFirstVictory, view.ShowFirstLevelVictory},
                {Default, DoNothing}
            };
        }

        public void Resolve(MatchEndedComponent matchEnded)
        {
            _strategies.First(pair => pair.Key(matchEnded)).Value();
        }

        private static void DoNothing()
        {
        }

        private static bool Default(MatchEndedComponent component)
        {
            return true;
        }

        /// <summary>
        /// True only for a Victory result while the game context reports the first level.
        /// </summary>
        private bool IsFirstVictory(MatchEndedComponent component)
        {
            return component.MatchResult == MatchResult.Victory && _gameContext.IsInFirstLevel();
        }
    }
}
