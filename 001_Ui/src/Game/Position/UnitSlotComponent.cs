using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Position
{
    [Game]
    public class UnitSlotComponent : IComponent
    {
        /// <summary>
        /// Indexed so entities can be looked up by slot number.
        /// </summary>
        [EntityIndex]
        public int Value;
    }
}
