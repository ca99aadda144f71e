using UnityEngine;

namespace Assets.Scripts.Game.Enemy
{
    /// <summary>
    /// Shows the enemies left; held by EnemyCounterComponent.
    /// </summary>
    public class EnemyCounterView : MonoBehaviour
    {
    }
}
