using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Game.Enemy
{
    /// <summary>
    /// Shows the enemies left out of the level's enemies, as "left/total". It registers itself as
    /// an entity on Start.
    /// </summary>
    public class EnemyCounterView : MonoBehaviour
    {
        [SerializeField] private Text _counterText;

        public void Start()
        {
            var gameContext = ApplicationContext.Get().GetApplicationComponent().GetContexts().game;
            var entity = gameContext.CreateEntity();
            entity.AddEnemyCounter(this);
            entity.AddView(gameObject);
        }

        public void SetEnemies(int remaining, int total)
        {
            _counterText.text = remaining + "/" + total;
        }
    }
}
