/*
 * Drives the top bar's coin and energy display and its coin and energy buttons. Init must run
 * first: it takes the repositories, sound manager and boost service from the application context,
 * builds the TopBarPresenter, attaches this view and wires the buttons. The lifecycle callbacks
 * and SetInfo all go through that presenter. The presenter calls back into the public setters to
 * update the texts, icons and energy timer. A coin gain plays in two parallel parts: pooled coin
 * sprites burst out and fly to the coin icon, while the coin label counts up to the new amount
 * after a delay.
 */
using System;
using System.Text;
using Assets.Scripts.Domain.Repository;
using Data;
using Domain.Model;
using Entitas;
using Injection.Components;
using Sound;
using Garvotor.Logger;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Screens.TopView
{
    public class TopBarView : Assets.Scripts.Ui.Screens.Base.BaseUIScreen<ITopBarView>, ITopBarView
    {
        private const string TidTipCoins = "TID_tip_coins";
        private const string TidTipEnergy = "TID_tip_energy";
        /// <summary>
        /// Upper limit on how many flying coins one coin gain can spawn.
        /// </summary>
        private const int MaxCoins = 10;

        [SerializeField] private Sprite _unlimitedEnergySprite;
        [SerializeField] private Sprite _normalEnergySprite;
        [SerializeField] private Text _coinsText;
        [SerializeField] private Image _coinsIcon;
        [SerializeField] private Button _coinButton;
        [SerializeField] private Button _energyButton;
        [SerializeField] private Text _energyRemainingTime;
        [SerializeField] private Text _energyText;
        [SerializeField] private ParticleSystem _energyParticleSystem;
        [SerializeField] private Image _energyIcon;
        [SerializeField] private Button _preferencesButton;
        [SerializeField] private RectTransform _coinPrefab;
        [SerializeField] private ParticleSystem _coinAbsorbEffect;
        /// <summary>
        /// Parent for the pooled flying coins, so Show and Hide can toggle them all at once.
        /// </summary>
        [SerializeField] private GameObject _flyingCoinsContainer;

        /// <summary>
        /// Created on first use by GetString and then reused for every later call.
        /// </summary>
        private StringBuilder _stringBuilder;
        private TopBarPresenter _presenter;
        private ISoundManager _soundFxManager;
        /// <summary>
        /// Holds the flying coin sprites between animations so they are reused rather than created
        /// each time.
        /// </summary>
        private ObjectPool<RectTransform> _coinPool;

        /// <summary>
        /// Must run before any other member, because every handler and lifecycle callback here uses
        /// _presenter without a null check.
        /// </summary>
        public void Init()
        {
            IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            IPlayerRepository playerRepository = applicationComponent.GetPlayerRepository();
            PlayerEnergyRepository playerEnergyRepository = applicationComponent.GetPlayerEnergyRepository();
            _soundFxManager = applicationComponent.GetSoundFxManager();

            _presenter = new TopBarPresenter(playerRepository, playerEnergyRepository, applicationComponent.GetActiveBoostDomainService());
            _presenter.AttachView(this);

            _coinButton.onClick.AddListener(_presenter.OnCoinsIconClicked);
            _energyButton.onClick.AddListener(_presenter.OnEnergyIconClicked);
            
            _preferencesButton.onClick.AddListener(ConfigButtonClicked);
            // The preferences button gets two listeners, so a click does both the config handling
            // and the button sound.
            _preferencesButton.onClick.AddListener(PlayButtonPressed);

            _coinPool = new ObjectPool<RectTransform>(CreateCoin, ResetCoin);
        }

        /// <summary>
        /// Unity calls this on pause and on resume. Pausing takes the same presenter path as
        /// quitting, and resuming takes a separate one.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            DLog.Info("Pause Status: " + pauseStatus);

            if (pauseStatus)
            {
                _presenter.OnApplicationQuit();
            }
            else
            {
                _presenter.OnApplicationQuitPauseStatus();
            }
        }

        private void OnApplicationQuit()
        {
            _presenter.OnApplicationQuit();
        }

        private void OnDestroy()
        {
            _presenter.DetachView();
        }

        public void SetInfo()
        {
            _presenter.SetValues();
        }

        public void SetSoftCash(int cash)
        {
            _coinsText.text = cash.ToString();
        }

        public void ShowShopScreen()
        {
            UiManager.GetDock().ShowShopScreen();
        }

        public void ShowUserPreferences()
        {
            UiManager.ShowScreenOnTop("UserPreferencesPopup", true);
        }

        public void ShowUnlimitedEnergy()
        {
            _presenter.ShowUnlimitedEnergy();
        }

        /// <summary>
        /// Only the minutes and seconds parts are shown, so hours drop out. For example, 3725
        /// seconds is 1h 2m 5s and shows as "02:05".
        /// </summary>
        public void SetEnergyRemainingTime(long timer)
        {
            TimeSpan t = TimeSpan.FromSeconds(timer);
            string timerString = string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
            _energyRemainingTime.text = timerString;
        }

        public void SetPlayerEnergy(int energy)
        {
            _energyText.text = energy.ToString();
        }

        /// <summary>
        /// Puts a fixed label in place of the countdown when energy needs no refill.
        /// </summary>
        public void ShowFullEnergy()
        {
            _energyRemainingTime.text = "LLENO";
        }

        /// <summary>
        /// Concatenates the string form of each argument into the shared builder, which is cleared
        /// first. The returned string is a new copy, so later calls do not change it.
        /// </summary>
        private string GetString(params object[] list)
        {
            if (_stringBuilder == null) _stringBuilder = new StringBuilder();
            _stringBuilder.Remove(0, _stringBuilder.Length);
            int length = list.Length;
            for (int i = 0; i < length; i++)
            {
                _stringBuilder.Append(list[i]);
            }

            return _stringBuilder.ToString();
        }

        /// <summary>
        /// Overload for callers that need no completion notice; it passes an empty callback.
        /// </summary>
        public void ShowAddCoinAnimation(int oldValue, int newValue)
        {
            ShowAddCoinAnimation(oldValue, newValue, () =>
            {
            });
        }

        private void ConfigButtonClicked()
        {
            _presenter.HandleConfigButton();
        }

        private void PlayButtonPressed()
        {
            _soundFxManager.Play(SoundsId.UiPressButton);
        }

        /// <summary>
        /// Shrinks the transform to 0.75 over 0.5 s, then yoyos back to its starting scale. The
        /// full pulse takes 1 s.
        /// </summary>
        private Tweener AnimateWithScaleAndLoop(Transform transformToAnimate)
        {
            return transformToAnimate.DOScale(0.75f, 0.5f).SetLoops(2, LoopType.Yoyo);
        }

        /// <summary>
        /// The coin burst and the counter tween start together and run independently. The callback
        /// is tied only to the counter finishing.
        /// </summary>
        public void ShowAddCoinAnimation(int oldValue, int newValue, TweenCallback callback)
        {
            ShowCoinsAnimation(oldValue, newValue);
            TweenCoinAmount(oldValue, newValue, callback);
        }

        private void ShowCoinsAnimation(int oldValue, int newValue)
        {
            // Spawns one coin per 20 coins gained, rounded up and capped at MaxCoins. A gain of 50
            // gives ceil(2.5) = 3 coins, a gain of 500 is capped at 10, and a gain of zero or less
            // spawns none.
            double coinCount = Math.Ceiling(Math.Min(MaxCoins, (newValue - oldValue) / 20f));
            for (int i = 0; i < coinCount; i++)
            {
                // Each coin gets its own sequence, so coins finish and return to the pool one by
                // one.
                Sequence sequence = DOTween.Sequence();

                RectTransform coin = _coinPool.Get();
                coin.gameObject.SetActive(true);

                // Staggers the coins by 0.2 s each, so the third coin (i = 2) starts at 0.4 s.
                float delay = i * 0.2f;

                float insideCircleTime = UnityEngine.Random.Range(0.35f, 0.75f);
                float destinationTime = 0.5f;
                float hideTime = 0.5f;

                // Sets the scale to zero at once, so a reused coin does not flash at its old size
                // before its delay runs out.
                sequence.Insert(0f, coin.DOScale(0.0f, 0).SetRelative(false));
                
                sequence.Insert(delay, coin.DOScale(1.25f, insideCircleTime).SetRelative(false));
                // Scatters the coin to a random point within 150 units of its anchor while it
                // grows.
                sequence.Insert(delay, coin.DOAnchorPos(UnityEngine.Random.insideUnitCircle * 150, insideCircleTime).SetEase(Ease.OutExpo));
                
                // Append starts after the latest insert ends (delay + insideCircleTime). Because
                // the zero scale is relative, it adds nothing, so this step holds the coin still
                // for 0.5 s. With delay 0.4 and insideCircleTime 0.5, the coin holds from 0.9 s to
                // 1.4 s and then flies from 1.4 s to 1.9 s.
                sequence.Append(coin.DOScale(0, destinationTime).SetRelative(true));

                // Targets the coin icon's world position, read when the coin is spawned.
                sequence.Append(coin.DOMove(_coinsIcon.transform.position, hideTime).SetRelative(false).SetEase(Ease.InQuad));

                // Starts together with the flight, so the coin shrinks to 0.75 as it reaches the
                // icon.
                sequence.Insert(delay + insideCircleTime + destinationTime, coin.DOScale(0.75f, 0.5f));

                sequence.OnComplete(() =>
                {
                    OnCoinReachedDestination(coin);
                });

            }
        }

        /// <summary>
        /// Returns the coin to the pool and restarts the absorb particles, so each arriving coin
        /// triggers the effect again even if it is already playing.
        /// </summary>
        private void OnCoinReachedDestination(RectTransform coin)
        {
            _coinPool.Push(coin);
            _coinAbsorbEffect.Stop();
            _coinAbsorbEffect.Play();
        }

        /// <summary>
        /// Waits 1.5 s, which is roughly when the first coins arrive, then counts from oldValue to
        /// newValue over 1.5 s. The label is rewritten on every update, and the callback runs once
        /// the counter finishes.
        /// </summary>
        private void TweenCoinAmount(int oldValue, int newValue, TweenCallback callback)
        {
            int currentCoin = oldValue;
            DOTween.To(() => currentCoin, x => currentCoin = x, newValue, 1.5f).SetDelay(1.5f).OnUpdate(() =>
            {
                SetSoftCash(currentCoin);
            }).OnComplete(callback);
        }

        private RectTransform CreateCoin()
        {
            return Instantiate(_coinPrefab, _flyingCoinsContainer.transform);
        }

        /// <summary>
        /// Hides the coin and puts it back at the container's origin; the pool uses this as its
        /// reset step.
        /// </summary>
        private void ResetCoin(RectTransform coinTransform)
        {
            coinTransform.gameObject.SetActive(false);
            coinTransform.localPosition = Vector3.zero;
        }

        public void ShowCoinModalText()
        {
            UiManager.ShowModalText(TidTipCoins);
        }

        public void ShowEnergyModalText()
        {
            UiManager.ShowModalText(TidTipEnergy);
        }

        /// <summary>
        /// Restarts the energy particles and pulses the icon and the count. Both pulses last the
        /// same time, so the callback, attached to the text pulse, runs when the animation ends.
        /// </summary>
        public void ShowConsumeEnergyInTopBar(int playerEnergy, TweenCallback callback)
        {
            ResetLivesParticleSystem();
            AnimateWithScaleAndLoop(_energyIcon.transform);
            AnimateWithScaleAndLoop(_energyText.transform).OnComplete(callback);
        }

        /// <summary>
        /// The unlimited-energy sprite takes the place of the number, so the count is hidden.
        /// </summary>
        public void ShowUnlimitedEnergyIcon()
        {
            _energyIcon.sprite = _unlimitedEnergySprite;
            _energyText.gameObject.SetActive(false);
        }

        public void ShowNormalEnergyIcon()
        {
            _energyIcon.sprite = _normalEnergySprite;
            _energyText.gameObject.SetActive(true);
        }

        private void ResetLivesParticleSystem()
        {
            _energyParticleSystem.Stop();
            _energyParticleSystem.Play();
        }

        /// <summary>
        /// Show and Hide toggle only the flying coin container, not the rest of the bar.
        /// </summary>
        public void Show()
        {
            _flyingCoinsContainer.SetActive(true);
        }

        public void Hide()
        {
            _flyingCoinsContainer.SetActive(false);
        }
    }
}
