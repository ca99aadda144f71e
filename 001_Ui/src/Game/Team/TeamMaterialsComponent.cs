/*
 * Attaches the player and enemy material pair to a game entity.
 */
using Entitas;

namespace Game.Team
{
    [Game]
    public sealed class TeamMaterialsComponent : IComponent
    {
        public TeamMaterials Materials;
    }
}
