/*
 * Roulette view: Initialize takes the rewards, and OnSpinButtonClicked gets an observable of the
 * won IReward plus the player. Paired methods set the text, edge, background and effect for a win
 * or a loss, and one plays confetti.
 */
using System.Collections.Generic;
using Assets.Scripts.Ui.Base;
using Domain.Model;
using Reward;
using UniRx;

namespace Assets.Scripts.Ui.Screens.Roulette
{
    public interface IRouletteScreen : BaseViewContract
    {
        void Initialize(IList<IReward> rewards);
        void ShowUp();
        void OnSpinButtonClicked(IObservable<IReward> rewardObservable, IPlayer player);
        void SetWinText();
        void SetLoseText();
        void AnimateConfetti();
        void SetRouletteEdgeWhenWin();
        void SetRouletteEdgeWhenLose();
        void SetBackgroundWhenWin();
        void SetBackgroundWhenLose();
        void SetEffectWhenWin();
        void SetEffectWhenLose();
    }
}
