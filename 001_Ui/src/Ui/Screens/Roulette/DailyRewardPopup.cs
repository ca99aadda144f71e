/*
 * Popup shown after a daily reward claim; it displays the boost's duration and an icon for its
 * effect. The screen manager passes a RewardData to SetData. Start wires the accept button to
 * return to the main screen with the dock, close this popup and play the collect sound. The
 * duration is shown in whole hours when it is over one hour, and in whole minutes otherwise.
 */
using System;
using Assets.Scripts.Ui;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Boost;
using Sound;
using Ui.Screens.Rewards;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.Roulette
{
    public class DailyRewardPopup : BaseUIScreen<IDailyRewardPopUp>, IDailyRewardPopUp, IDataSettableUIScreen<RewardData>
    {
        [SerializeField]
        private Image _image;
        
        [SerializeField] 
        private Text _timeText;

        [SerializeField] 
        private Text _timeUnitText;
        
        [SerializeField]
        private Button _acceptButton;
        
        [SerializeField]
        private Sprite _unlimitedEnergySprite;
        
        [SerializeField]
        private Sprite _bombSprite;
        
        [SerializeField]
        private Sprite _secondChanceSprite;
        
        [SerializeField]
        private Sprite _extraTimeSprite;

        private int _playerProfileCoins;
        private int _coinRewardAmount;
        private ISoundManager _soundManager;

        private void Start()
        {
            base.Start();
            // UnityEvent calls its listeners in the order they were added, so navigation is
            // requested before the sound plays.
            _acceptButton.onClick.AddListener(GoToMainScreen);
            _acceptButton.onClick.AddListener(AnimateCoinsBar);
            _acceptButton.onClick.AddListener(ExecuteRewardSound);

            _acceptButton.onClick.AddListener(AnimateCoinsBar);
            _acceptButton.onClick.AddListener(ExecuteRewardSound);
            
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            // The sound manager is set later in the same Start, which still happens before any
            // click can reach ExecuteRewardSound.
            _soundManager = applicationComponent.GetSoundFxManager();
        }

        private void ExecuteRewardSound()
        {
            _soundManager.Play(SoundsId.CollectReward);
        }

        private void AnimateCoinsBar()
        { 
        }

        private void GoToMainScreen()
        {
            UiManager.ShowScreen(AppScreens.MainScreen, true);
            UiManager.ShowDock();
            UiManager.CloseScreen("DailyRewardPopup");
        }
        
        public void SetData(RewardData data)
        {
            var duration = data.GetBoostDuration();
            
            // The comparison is strict: exactly 1 hour is not above 1, so it shows 60 min. 90
            // minutes shows 1 h, because the cast truncates 1.5 to 1.
            if (duration.TotalHours > 1)
            {
                _timeText.text = ((int) duration.TotalHours).ToString();
                _timeUnitText.text = "h";
            }
            else
            {
                _timeText.text = ((int) duration.TotalMinutes).ToString();
                _timeUnitText.text = "min";
            }

            _coinRewardAmount = data.GetCoinRewardAmount();
            _image.sprite = GetSpriteForBoost(data.GetBoostEffect());
        }

        private Sprite GetSpriteForBoost(BoostEffect boostEffect)
        {
            switch (boostEffect)
            {
                case BoostEffect.AutoBomb:
                    return _bombSprite;
                case BoostEffect.AutoExtraTime:
                    return _extraTimeSprite;
                case BoostEffect.AutoSecondChance:
                    return _secondChanceSprite;
                case BoostEffect.UnlimitedEnergy:
                    return _unlimitedEnergySprite;
                default:
                    // Any effect without a matching sprite throws, so a new BoostEffect value
                    // needs its own case here.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
