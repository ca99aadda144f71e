using UnityEngine;

namespace Game.HealthBar
{
    /// <summary>
    /// Health bar of the current enemy; held by EnemyHealthBarComponent.
    /// </summary>
    public class EnemyHealthBarView : MonoBehaviour
    {
    }
}
