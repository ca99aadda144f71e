using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Game.View
{
    /// <summary>
    /// A hit entity's view flashes: every time it is damaged it gets a short red feedback.
    /// </summary>
    public class AddDamageFeedbackEffectSystem : ReactiveSystem<GameEntity>
    {
        public const float FeedbackTime = 0.3f;
        private static readonly Color FeedbackColor = new Color(1f, 0f, 0f);

        public AddDamageFeedbackEffectSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Damaged.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDamaged && entity.hasView;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(entity => entity.ReplaceDamageFeedback(FeedbackColor, 0f, FeedbackTime));
        }
    }

    /// <summary>
    /// Plays the damage feedback: the view's renderers take the feedback colour until its time is
    /// over, then go back to white. It runs on the engine's frame time, as rendering does.
    /// </summary>
    public sealed class DamageFeedbackSystems : Feature
    {
        public DamageFeedbackSystems(Contexts contexts) : base("Damage Feedback Systems")
        {
            Add(new PlayDamageFeedbackSystem(contexts));
        }
    }

    public class PlayDamageFeedbackSystem : IExecuteSystem
    {
        private readonly IGroup<GameEntity> _feedbacks;

        public PlayDamageFeedbackSystem(Contexts contexts)
        {
            _feedbacks = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.DamageFeedback, GameMatcher.View));
        }

        public void Execute()
        {
            foreach (var entity in _feedbacks.GetEntities())
            {
                var feedback = entity.damageFeedback;
                var elapsed = feedback.ElapsedTime + UnityEngine.Time.deltaTime;
                var done = elapsed >= feedback.TotalTime;
                var color = done ? Color.white : feedback.FeedbackColor;
                foreach (var renderer in entity.view.GameObject.GetComponentsInChildren<Renderer>())
                {
                    if (renderer.material != null) renderer.material.color = color;
                }
                if (done) entity.RemoveDamageFeedback();
                else entity.ReplaceDamageFeedback(feedback.FeedbackColor, elapsed, feedback.TotalTime);
            }
        }
    }
}
