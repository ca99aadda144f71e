using System.Collections.Generic;
using Entitas;

namespace Game.Effect.Trigger
{
    /// <summary>
    /// Fires (sets Triggered on) the effects whose moment has come: when a question is ready, when
    /// a new question starts, when a question is answered, when their unit attacks and when their
    /// unit dies. The systems of each effect kind react to Triggered.
    /// </summary>
    public sealed class EffectTriggeringSystems : Feature
    {
        public EffectTriggeringSystems(Contexts contexts) : base("Effect Triggering Systems")
        {
            Add(new TriggerOnQuestionReadyEffectSystem(contexts));
            Add(new TriggerOnNextQuestionEffectSystem(contexts));
            Add(new TriggerOnQuestionAnsweredEffectSystem(contexts));
            Add(new TriggerOnAttackEffectSystem(contexts));
            Add(new TriggerOnDeathEffectSystem(contexts));
        }
    }

    /// <summary>
    /// Fires the live effects of one kind; which of them depends on the entities that marked the
    /// moment (all of them, unless a subclass narrows it to those entities' own effects).
    /// </summary>
    public abstract class TriggerEffectsSystem : ReactiveSystem<GameEntity>
    {
        protected readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _effects;

        protected TriggerEffectsSystem(Contexts contexts, IMatcher<GameEntity> effect) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _effects = contexts.game.GetGroup(GameMatcher.AllOf(effect).NoneOf(GameMatcher.Destroying));
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var effect in _effects.GetEntities())
            {
                if (Fires(effect, entities)) effect.isTriggered = true;
            }
        }

        protected virtual bool Fires(GameEntity effect, List<GameEntity> moments)
        {
            return true;
        }
    }

    /// <summary>
    /// The boosts' automatic power-ups fire when a question's answers are shown.
    /// </summary>
    public class TriggerOnQuestionReadyEffectSystem : TriggerEffectsSystem
    {
        public TriggerOnQuestionReadyEffectSystem(Contexts contexts) : base(contexts, GameMatcher.OnQuestionReadyEffect) { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.CurrentQuestion, GameMatcher.Ready).Added());
        }

        protected override bool Filter(GameEntity entity) { return entity.hasCurrentQuestion && entity.isReady; }
    }

    /// <summary>
    /// Effects that last until the next question (the damage bonuses of a question) fire, and are
    /// spent, when the next question starts.
    /// </summary>
    public class TriggerOnNextQuestionEffectSystem : TriggerEffectsSystem
    {
        public TriggerOnNextQuestionEffectSystem(Contexts contexts) : base(contexts, GameMatcher.OnNextQuestionEffect) { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.CurrentQuestion.Added());
        }

        protected override bool Filter(GameEntity entity) { return entity.hasCurrentQuestion; }
    }

    public class TriggerOnQuestionAnsweredEffectSystem : TriggerEffectsSystem
    {
        public TriggerOnQuestionAnsweredEffectSystem(Contexts contexts) : base(contexts, GameMatcher.OnQuestionAnsweredEffect) { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AnswerQuestion.Added());
        }

        protected override bool Filter(GameEntity entity) { return entity.hasAnswerQuestion; }
    }

    /// <summary>
    /// A unit's on-attack effects fire when it strikes.
    /// </summary>
    public class TriggerOnAttackEffectSystem : TriggerEffectsSystem
    {
        public TriggerOnAttackEffectSystem(Contexts contexts) : base(contexts, GameMatcher.OnAttackEffect) { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AttackReady.Added());
        }

        protected override bool Filter(GameEntity entity) { return entity.hasAttackReady && entity.hasId; }

        protected override bool Fires(GameEntity effect, List<GameEntity> moments)
        {
            return effect.hasOwner && moments.Exists(unit => unit.id.Id == effect.owner.Id);
        }
    }

    /// <summary>
    /// A unit's on-death effects fire when it dies.
    /// </summary>
    public class TriggerOnDeathEffectSystem : TriggerEffectsSystem
    {
        public TriggerOnDeathEffectSystem(Contexts contexts) : base(contexts, GameMatcher.OnDeathEffect) { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Dying.Added());
        }

        protected override bool Filter(GameEntity entity) { return entity.isDying && entity.hasId; }

        protected override bool Fires(GameEntity effect, List<GameEntity> moments)
        {
            return effect.hasOwner && moments.Exists(unit => unit.id.Id == effect.owner.Id);
        }
    }
}
