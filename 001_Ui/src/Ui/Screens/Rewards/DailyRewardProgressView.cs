/*
 * Daily reward widget that shows either a countdown to the next reward or a ready state, and
 * handles claiming it. In Awake it builds its presenter, attaches to it and starts it, then hooks
 * the claim button to the presenter's TryGetReward. The presenter answers with ShowTimerWidget or
 * ShowRewardWhenIsReady, which switch among three holder objects. After a claim, ShowRewardPopup
 * plays particles and opens the reward popup one second later. The seconds stored by
 * ShowTimerWidget are reused by ShowNeedOfTime to build its message.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Ui.Screens.Base;
using DG.Tweening;
using Garvotor.Tweening;
using global::Utils.Subscriber;
using Injection.Components;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.Rewards
{
public class DailyRewardProgressView :
    BaseUIScreen<IDailyRewardView>,
    IDailyRewardView
{
    private const string TidNeedMoreTime = "TID_lacking_of_time_to_get_chest";

    private const string ErrorPopUpTitleLocalizationTemplateKey = "TID_oops";
    private const string ErrorPopUpBodyLocalizationTemplateKey = "TID_unknown_error";

    private const string PopUpAcceptLocalizationTemplateKey = "TID_accept";

    public GameObject InProgressRewardHolder;
    public GameObject ReadyRewardHolder;
    public GameObject ProgressToReadyHolder;
    public Garvotor.Tweening.Tweener readyRewardTweener;

    public Button ClaimRewardButton;

    public Text ForOpenTime;

    public ParticleSystem ClaimDailyRewardParticles;
    public ParticleSystem DailyRewardReadyParticles;

    /// <summary>
    /// Starts as a no-op, so OnDestroy can call it without a null check.
    /// </summary>
    private Action _disposeTransitionToFull = () => { };
    private float _lastTimeCountdownUpdated;
    private DailyRewardProgressPresenter _dailyRewardBoardPresenter;
    private GameObject _tutorialHand;
    private List<GameObject> _rewardHolders;
    private Animator _progressToReadyAnimator;
    /// <summary>
    /// Set only by ShowTimerWidget; it stays 0 until that has run.
    /// </summary>
    private int _secondsToOpen;

    public void Awake()
    {
        var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
        _dailyRewardBoardPresenter = InitializePresenter(applicationComponent);
        ClaimRewardButton.onClick.AddListener(ClaimReward);
        HideClaimRewardParticles();
    }

    private List<GameObject> GetRewardHolders()
    {
        // Built on first use and cached; later calls return the same list.
        return _rewardHolders = _rewardHolders ?? new List<GameObject>
        {
            InProgressRewardHolder,
            ReadyRewardHolder,
            ProgressToReadyHolder
        };
    }

    private void ActivateHolder(GameObject toBeActivated)
    {
        // Only the holder passed in stays active; passing an object that is not in the list turns
        // all three off.
        GetRewardHolders().ForEach(go => go.SetActive(go == toBeActivated));
    }

    public void ShowRewardWhenIsReady()
    {
        ActivateHolder(ReadyRewardHolder);
        EnableRewardReadyTweener();
        ShowReadyRewardParticles();
    }

    public void ShowTimerWidget(int secondsToOpen)
    {
        ActivateHolder(InProgressRewardHolder);
        FillTimeToOpen(secondsToOpen);
        DisableRewardReadyTweener();
        HideReadyRewardParticles();
        _secondsToOpen = secondsToOpen;
    }

    private void EnableRewardReadyTweener()
    {
        readyRewardTweener.enabled = true;
    }

    private void DisableRewardReadyTweener()
    {
        readyRewardTweener.enabled = false;
        // Resets the scale to one, so the widget does not keep whatever size the ready-state tween
        // left it at.
        readyRewardTweener.gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
    }

    public void ShowRewardPopup(TimeSpan boostDuration, Boost.BoostEffect boostEffect)
    {
        var rewardData = new RewardData(boostDuration, boostEffect);
        ShowClaimRewardParticles();
 
        // Unlimited energy also gets an immediate UI update, before the delayed popup opens.
        if (boostEffect == Boost.BoostEffect.UnlimitedEnergy)
        {
            UiManager.ShowUnlimitedEnergy();
        }
        
        // A sequence holding only a callback, with a one-second delay, opens the popup one second
        // after the claim particles start.
        DOTween.Sequence()
            .AppendCallback(() => UiManager.ShowScreen<RewardData>("DailyRewardPopup", rewardData, true))
            .SetDelay(1);
    }

    private void ShowClaimRewardParticles() 
    {
        ClaimDailyRewardParticles.gameObject.SetActive(true);
        ClaimDailyRewardParticles.Play();
    }

    private void HideClaimRewardParticles()
    {
        ClaimDailyRewardParticles.gameObject.SetActive(false);
        ClaimDailyRewardParticles.Stop();
    }

    private void ShowReadyRewardParticles()
    {
        DailyRewardReadyParticles.Play();
    }
    
    private void HideReadyRewardParticles()
    {
        DailyRewardReadyParticles.Stop();
    }

    public void ShowOnErrorPopup()
    {
        UiManager.BuildGenericPopUp()
            .SetTitleKey(ErrorPopUpTitleLocalizationTemplateKey)
            .SetBodyKey(ErrorPopUpBodyLocalizationTemplateKey)
            .SetAcceptButtonKey(PopUpAcceptLocalizationTemplateKey)
            .SetAcceptAction(() => { })
            .SetIlustration("PopupIlustrations/sadMark")
            .SetTitleIconEnabled(false);
    }

    private void FillTimeToOpen(int secondsToOpen)
    {
        var timeSpan = TimeSpan.FromSeconds(secondsToOpen);
        // Only Hours, Minutes and Seconds are used, so whole days are dropped: 90000 seconds (25
        // hours) shows as 01:00:00.
        ForOpenTime.text = $@"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
    }

    private void ClaimReward()
    {
        _dailyRewardBoardPresenter.TryGetReward();
    }

    public void OnDestroy()
    {
        // The disposal action runs before the presenter is cleared and detached.
        _disposeTransitionToFull();
        _dailyRewardBoardPresenter.Clear();
        _dailyRewardBoardPresenter.DetachView();
    }

    private const string AcceptPopupKey = "TID_accept";
    private const string DailyRewardIconPath = "Textures/Rewards/DailyRewardInactive";
    private const string DailyRewardNoAvailableYetTitle = "Regalo Diario";
    private const string Hour = "hora";
    private const string Hours = "horas";
    private const string DailyRewardMessage = "¡Podrás abrirlo en {0} {1} {2}!";
    private const string LessAnHour = "menos de";

    public void ShowNeedOfTime()
    {
        // Integer division truncates: 5400 seconds gives 1 hour, and 3000 seconds gives 0.
        var hoursToOpen = _secondsToOpen / 60 / 60;
        var needMoreThanOneHourToGetReward = hoursToOpen >= 1;

        UiManager.BuildGenericPopUp()
            .SetAcceptButtonKey(AcceptPopupKey)
            .SetAcceptAction(() => { })
            .SetIlustration(DailyRewardIconPath)
            .SetBodyText(string.Format(DailyRewardMessage,
                needMoreThanOneHourToGetReward ? string.Empty : LessAnHour,
                needMoreThanOneHourToGetReward ? hoursToOpen : 1,
                hoursToOpen > 1 ? Hours : Hour))
            .SetTitleText(DailyRewardNoAvailableYetTitle);
    }

    private DailyRewardProgressPresenter InitializePresenter(IApplicationComponent applicationComponent)
    {
        var presenter = new DailyRewardProgressPresenter(
            applicationComponent.GetDailyRewardService(),
            applicationComponent.GetNotificationManager(),
            applicationComponent.GetLocalizationManager(),
            applicationComponent.GetAmplitudeEventLogger(),
            applicationComponent.GetBoostDefinitionRepository()
        );

        presenter.AttachView(this);
        // The presenter is started inside Awake, so its first calls into the view can arrive
        // before this object's Start.
        presenter.OnViewStart();

        return presenter;
    }

    /// <summary>
    /// Explicit interface implementation that forwards to the base screen's GetUiResolution.
    /// </summary>
    IRxHttpResolution Assets.Scripts.Ui.Base.BaseViewContract.GetUiResolution() => GetUiResolution();
}
}
