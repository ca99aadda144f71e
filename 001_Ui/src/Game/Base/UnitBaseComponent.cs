/*
 * Marks an entity as a unit base, uniquely indexed by its BaseIndex.
 */
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Base
{
    [Game]
    public class UnitBaseComponent : IComponent
    {
        [PrimaryEntityIndex] public BaseIndex Index;
    }
}
