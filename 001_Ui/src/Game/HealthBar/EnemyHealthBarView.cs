using UnityEngine;
using UnityEngine.UI;

namespace Game.HealthBar
{
    /// <summary>
    /// Health bar of the current enemy: a slider and its "health/max" text. It registers itself as
    /// an entity on Start.
    /// </summary>
    public class EnemyHealthBarView : MonoBehaviour
    {
        [SerializeField] private Slider _slider;
        [SerializeField] private Text _healthText;

        public void Start()
        {
            var gameContext = ApplicationContext.Get().GetApplicationComponent().GetContexts().game;
            var entity = gameContext.CreateEntity();
            entity.AddEnemyHealthBar(this);
            entity.AddView(gameObject);
        }

        public void SetHealth(int health, int maxHealth)
        {
            _slider.maxValue = maxHealth;
            _slider.value = health;
            _healthText.text = health + "/" + maxHealth;
        }
    }
}
