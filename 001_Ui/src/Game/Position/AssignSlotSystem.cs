/*
 * Gives each entity that becomes a Unit a slot number. The number is one more than the highest
 * slot held by units on the same side (enemy or not), or 0 when that side has none.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Game.Position
{
    public class AssignSlotSystem : ReactiveSystem<GameEntity>
    {
        readonly IGroup<GameEntity> _slotNumbers;

        public AssignSlotSystem(Contexts contexts) : base(contexts.game)
        {
            _slotNumbers = contexts.game.GetGroup(GameMatcher.UnitSlot);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Unit.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isUnit;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(AssignSlot);
        }

        void AssignSlot(GameEntity unitEntity)
        {
            int freeSlotNumber = GetFirstFreeSlotNumber(unitEntity.isEnemy);
            // If this unit already holds a slot, it is in the group as well, and its own slot
            // counts toward the maximum.
            unitEntity.ReplaceUnitSlot(freeSlotNumber);
        }

        int GetFirstFreeSlotNumber(bool isEnemySlot)
        {
            var slots = _slotNumbers.GetEntities().Where(entity => entity.isEnemy == isEnemySlot).Select(entity => entity.unitSlot.Value).ToArray();
            // Gaps are not refilled: enemy slots 0, 1 and 3 give 4, and no enemy slots give 0.
            return slots.Any() ? slots.Max() + 1 : 0;
        }
    }
}
