using UnityEngine;

namespace Game.Team
{
    /// <summary>
    /// The materials that mark a unit's team: one for the player's side, one for the enemy's.
    /// </summary>
    public class TeamMaterials
    {
        public readonly Material PlayerMaterial;
        public readonly Material EnemyMaterial;

        public TeamMaterials(Material playerMaterial, Material enemyMaterial)
        {
            PlayerMaterial = playerMaterial;
            EnemyMaterial = enemyMaterial;
        }

        public Material Get(bool isEnemy)
        {
            return isEnemy ? EnemyMaterial : PlayerMaterial;
        }
    }
}
