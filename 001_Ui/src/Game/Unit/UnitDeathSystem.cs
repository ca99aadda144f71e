/*
 * Sets up a unit's death in the frame Dying is added to it. The age reset at the end is what times
 * how long the dead unit stays before removal.
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using DeterministicSimulation;
using Entitas;
using Model;

namespace Game.Unit
{
    /// <summary>
    /// A dying unit stops (its action becomes Dead), shows its death effect and sound, and is
    /// destroyed once its death has played.
    /// </summary>
    public class UnitDeathSystem : ReactiveSystem<GameEntity>
    {
        /// <summary>
        /// Lifetime given to a dying unit, in the same fixed-point units as Age.
        /// </summary>
        private static readonly fint DeathTime = fint.CreateFromInt(2);

        private readonly GameContext _gameContext;

        public UnitDeathSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Dying).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isUnit && entity.isDying;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var unit in entities)
            {
                unit.ReplaceAction(Assets.Scripts.Game.Unit.Action.Dead);
                unit.isReady = false;
                // The death effect is parented to the unit's id, which ties it to that unit.
                _gameContext.CreateAttackEffect(AttackType.UnitDeath, unit).AddParent(unit.id.Id);
                _gameContext.PlaySound(global::Sound.SoundsId.KillTroop);
                // Age restarts at zero and MaxAge becomes DeathTime, so the countdown runs from
                // the moment of death and not from the unit's spawn.
                unit.ReplaceAge(fint.zero);
                unit.ReplaceMaxAge(DeathTime);
            }
        }
    }
}
