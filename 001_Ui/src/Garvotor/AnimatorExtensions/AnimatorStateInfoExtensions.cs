using System;
using UniRx;
using UnityEngine;

namespace Garvotor.AnimatorExtensions
{
    public static class AnimatorStateInfoExtensions
    {
        /// <summary>
        /// Emits once, when an animator state of this length has played through from now.
        /// </summary>
        public static IObservable<long> ObserveLength(this AnimatorStateInfo stateInfo)
        {
            return Observable.Timer(TimeSpan.FromSeconds(stateInfo.length));
        }
    }
}
