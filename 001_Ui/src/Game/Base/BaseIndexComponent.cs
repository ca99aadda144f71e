/*
 * Component storing one integer base index on a game entity.
 */
using Entitas;
using Entitas.CodeGenerator;

namespace Game.Base
{
    [Game]
    public class BaseIndexComponent : IComponent
    {
        public int BaseIndex;
    }
}
