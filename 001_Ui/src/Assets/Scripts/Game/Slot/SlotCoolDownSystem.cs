using System.Collections.Generic;
using DeterministicSimulation;
using Entitas;

namespace Assets.Scripts.Game.Slot
{
    /// <summary>
    /// Counts each card slot's cooldown down to zero by the step; every step replaces it, so the
    /// hand shows the card filling up and, at zero, the card coming in.
    /// </summary>
    public class SlotCoolDownSystem : ReactiveSystem<InputEntity>
    {
        private readonly IGroup<GameEntity> _slots;

        public SlotCoolDownSystem(Contexts contexts) : base(contexts.input)
        {
            _slots = contexts.game.GetGroup(GameMatcher.SlotCoolDown);
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.DeltaTime.Added());
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasDeltaTime && entity.deltaTime.Value > fint.zero;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var step in entities)
            {
                foreach (var slot in _slots.GetEntities())
                {
                    var coolDown = slot.slotCoolDown;
                    if (coolDown.CurrentCoolDown <= fint.zero) continue;
                    var current = coolDown.CurrentCoolDown - step.deltaTime.Value;
                    slot.ReplaceSlotCoolDown(coolDown.SlotPosition, coolDown.CoolDown, current > fint.zero ? current : fint.zero);
                }
            }
        }
    }
}
