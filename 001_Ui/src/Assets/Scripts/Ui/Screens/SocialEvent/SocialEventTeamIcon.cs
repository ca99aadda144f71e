/*
 * A team marker widget that bobs on a looping position tween. It shows only its team's container
 * and sets its vertical offset. It also switches the team's happy or sad face and shows a progress
 * number. The tween subscription is kept so it can be disposed when the object is destroyed.
 */
using System;
using Assets.Scripts.Utils;
using Garvotor.Fenix.UnityDelivery.Widgets;
using SocialEvent;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Screens.SocialEvent
{
    public class SocialEventTeamIcon : MonoBehaviour
    {
        [SerializeField] private Transform _rootContainer;
        [SerializeField] private GameObject[] _teamContainers;
        [SerializeField] private Text _progressText;
        [SerializeField] private PositionTweener _positionTweener;
        private IDisposable _disposable;

        private const string WinningIcon = "Happy";
        private const string LosingIcon = "Sad";

        private void Awake()
        {
            // A random start delay of zero to one second keeps several icons from moving in step.
            _positionTweener.startDelay = UnityEngine.Random.Range(0f, 1f);
            // Subscribing is what runs the tween; the handle is disposed in OnDestroy.
            _disposable = _positionTweener.Play().Subscribe();
        }

        public void SetIconTeam(SocialEventTeam teamId)
        {
            _teamContainers.ForEach(container =>
            {
                container.SetActive(false);
            });
            // Team values map one below their number into the array, so Team1 is index 0; a value
            // of 0 or one past the array length throws.
            _teamContainers[(int)teamId - 1].SetActive(true);
        }

        public void SetIconHeight(float height)
        {
            // anchoredPosition is a struct copy, so it is changed and then assigned back for the
            // move to take effect.
            var position = _rootContainer.GetComponent<RectTransform>().anchoredPosition;
            position.y = height;
            _rootContainer.GetComponent<RectTransform>().anchoredPosition = position;
        }

        public void SetIconStatus(SocialEventTeam teamId, bool isWinning)
        {
            var icon = _teamContainers[(int)teamId - 1].transform;
            // Looks up the children named "Happy" and "Sad"; Transform.Find returns null for a
            // missing child, and .gameObject then throws.
            icon.Find(WinningIcon).gameObject.SetActive(isWinning);
            icon.transform.Find(LosingIcon).gameObject.SetActive(!isWinning);
        }

        public void SetProgressText(int progress)
        {
            _progressText.text = progress.ToString();
        }

        private void OnDestroy()
        {
            _disposable.Dispose();
        }
    }
}
