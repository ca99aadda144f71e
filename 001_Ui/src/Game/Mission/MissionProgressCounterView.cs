/*
 * Unity UI view for the mission counter. On Awake it registers itself on a new game entity through
 * the MissionProgressCounterView component, which lets systems find it. It shows progress as text
 * such as "3 / 5", sets the icon sprite and replays a particle effect.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Mission
{
    public class MissionProgressCounterView : MonoBehaviour, IMissionProgressCounterView
    {
        [SerializeField] Text _progressText;
        [SerializeField] Image _icon;
        [SerializeField] ParticleSystem _increaseProgressEffect;

        void Awake()
        {
            GameContext gameContext = ApplicationContext.Get().GetApplicationComponent().GetContexts().game;
            GameEntity missionProgressEntity = gameContext.CreateEntity();
            missionProgressEntity.AddMissionProgressCounterView(this);
        }

        public void SetProgress(int progress, int objective)
        {
            _progressText.text = progress + " / " + objective;
        }

        public void ShowIncreaseProgress()
        {
            // Stopping before Play restarts the effect from the beginning, even if it is still
            // playing.
            _increaseProgressEffect.Stop();
            _increaseProgressEffect.Play();
        }

        public void CompleteMission()
        {
        }

        public void SetIcon(Sprite icon)
        {
            _icon.sprite = icon;
        }
    }
}
