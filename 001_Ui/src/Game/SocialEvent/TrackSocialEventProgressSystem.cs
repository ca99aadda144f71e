/*
 * Counts defeated enemy units into the current social event. Each batch of enemy units that gained
 * Dying is added to the player's stored progress and to the player's team entry in the team
 * progress map. Both are then written back through the progress repository.
 */
using System;
using System.Collections.Generic;
using Entitas;
using SocialEventProgressRepository = global::SocialEvent.Service.ISocialEventProgressRepository;
using SocialEventUseCases = global::SocialEvent.UseCases.SocialEventUseCases;

namespace Game.SocialEvent
{
    /// <summary>
    /// While a social event runs, every boss the player defeats adds one point to the player's
    /// progress and to the player's team.
    /// </summary>
    public class TrackSocialEventProgressSystem : ReactiveSystem<GameEntity>
    {
        private readonly SocialEventProgressRepository _socialEventProgressRepository;
        private readonly SocialEventUseCases _socialEventUseCases;

        public TrackSocialEventProgressSystem(Contexts contexts, SocialEventProgressRepository socialEventProgressRepository,
            SocialEventUseCases socialEventUseCases) : base(contexts.game)
        {
            _socialEventProgressRepository = socialEventProgressRepository;
            _socialEventUseCases = socialEventUseCases;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Enemy, GameMatcher.Dying).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isUnit && entity.isEnemy && entity.isDying;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var socialEvent = _socialEventUseCases.GetCurrent();
            // Nothing is stored when there is no current event or its remaining time is zero or
            // negative.
            if (!socialEvent.HasValue() || socialEvent.Value.RemainingTime <= TimeSpan.Zero) return;
            // Adds to the event's snapshot value: three dying enemies with PlayerProgress 10 store
            // 13.
            _socialEventProgressRepository.StorePlayerProgress(socialEvent.Value.PlayerProgress + entities.Count);
            var progresses = socialEvent.Value.TeamProgresses;
            int teamProgress;
            // A team with no entry reads as 0, so TryGetValue's result can be ignored and the
            // entry is created with the batch count.
            progresses.TryGetValue(socialEvent.Value.PlayerTeam, out teamProgress);
            // The map taken from the event is changed in place and then passed whole to
            // StoreProgresses.
            progresses[socialEvent.Value.PlayerTeam] = teamProgress + entities.Count;
            _socialEventProgressRepository.StoreProgresses(progresses);
        }
    }
}
