/*
 * Daily reward service: grants a reward via an observable, resets progress, tracks a shown flag,
 * and returns the reward time.
 */
using System;
using Reward;
using UniRx;
using UnityEngine.Events;

namespace Domain.Service {
    public interface IDailyRewardService {
        IObservable<IReward> GrantReward();
        void ResetRewardProgress();
        bool IsRewardAvailableAlreadyShowed { get; set; }
        int GetDailyRewardTime();
    }
}
