/*
 * Declares the battle view that a presenter drives: unit card slots, questions and answers with
 * their timers and results, categories, power-ups and boosts, fanfares, mission progress, and
 * transitions out of the match. Several animation calls take DOTween callbacks so the caller can
 * continue once an animation ends. IViewResolver is a small contract that handles one argument.
 */
namespace Ui.Screens.Battle
{
    using Assets.Scripts.Domain.Model;
    using Assets.Scripts.Tutorial;
    using Assets.Scripts.Ui.Base;
    using DeterministicSimulation;
    using DG.Tweening;
    using System.Collections.Generic;
    using Garvotor.Mission.Presentation;

    public interface IGameplayView : BaseViewContract
    {
        /// <summary>
        /// slotPosition is the same slot index used by UpdateCardSlotCoolDown and
        /// DoCardInAnimation.
        /// </summary>
        void SetUnit(int slotPosition, string cardCode, int cost);
        void MakeTransitionToGameOver(MatchResult result);
        void MakeTransitionToMainMenu();
        void SetQuestionText(string question);
        void SetAnswers(string[] answers);
        void ShowAnswerButtons(bool show);
        void ShowQuestion(bool show);
        void ClearQuestionResult();
        void ShowCorrectQuestionResult();
        void ShowIncorrectQuestionResult();
        void ShowTimeUpQuestionResult();
        void ShowSecondChance();
        void HighlightAnswerButton(int answerIndex, bool answeredCorrectly);
        void AnimateQuestionIn(TweenCallback onCompleteAction);
        /// <summary>
        /// AnimateAnswerButtonsIn receives the correct answer's index, while HighlightAnswerButton
        /// gets the chosen index and whether it was answered correctly.
        /// </summary>
        void AnimateAnswerButtonsIn(int correctAnswerIndex);
        void AnimateQuestionResult();
        void AnimateQuestionOut();
        void AnimateQuestionReShow();
        void UpdateCardSlotCoolDown(int slotPosition, float ratio);
        void DoCardInAnimation(int slotPosition);
        void ShowFirstLevelVictory();
        void HideUi();
        void SetQuestionTime(int seconds);
        void ShowQuestionTime(bool show);
        void DisableAnswer(int index);
        void ShowQuestionSkipped();
        void SetCategoryColor(string nextQuestionCategory);
        void ShowCategories(List<GameplayPresenter.CategoryQuestionId> categoriesWithIds);
        void HideCategories();
        void ShowActiveBoost(bool show);
        void SetQuestionTimeLenght(int seconds);
        /// <summary>
        /// The slider value is an fint, while SetQuestionTime and SetQuestionTimeLenght take whole
        /// seconds as int and SetFrozenTime takes a float.
        /// </summary>
        void SetQuestionTimeSliderValue(fint value);
        void ShowLevelExplanationPopup();
        void ShowQuestionTimePowerUp();
        void ShowExtraQuestionsPopUp();
        void SetLevel(int level);
        /// <summary>
        /// Both deal methods take a list of slot indexes to update.
        /// </summary>
        void AnimateDealsCards(List<int> dirtyIndexs);
        void SetDealedCards(List<int> dirtyIndex);
        void ShowHitpoints(int hitpoints);
        void ShowBombPowerUp();
        void ShowSecondChanceActivated();
        void SetCategoryBackground();
        void EnablePowerUpsButtons();
        void DisablePowerUpsButtons();
        void ShowWeaknessInformativeTag(string category, float initialDelay, TweenCallback onComplete);
        void PlayWinFanfare();
        void PlayLoseFanfare();
        void PlayGiveUpFanfare();
        void ShowWelcomeMessage();
        void SetCategoryText(string category);
        void HideQuitButton();
        void ShowMatchEndedErrorPopUp();
        void ShowMissionProgressCounter(bool show);
        void ShowMissionAsset(IMissionAssets missionAssets);
        void DisposeAllSequences();
        void HideSecondChanceActiveEffect();
        void SetFrozenTime(float time);
    }

    /// <summary>
    /// The in modifier makes T contravariant, so an IViewResolver&lt;object&gt; can be used where
    /// an IViewResolver&lt;string&gt; is expected.
    /// </summary>
    public interface IViewResolver<in T>
    {
        void Resolve(T argumentToEvaluate);
    }
}
