/*
 * A component that builds a reward Roulette on this object with the assigned ticker in Awake, and
 * passes SetRewards and SpinUntil on to it, so these can only be used after Awake.
 */
using System.Collections.Generic;
using Reward;
using UnityEngine;
using UniRx;

namespace Ui.Widgets.Roulette
{
	public class RewardRoulette : MonoBehaviour
	{
		public RouletteTicker ticker;

		Roulette<IReward> roulette;

		void Awake()
		{
			roulette = new Roulette<IReward>(gameObject, ticker);
		}

		public IObservable<IReward> SpinUntil(IReward reward)
		{
			return roulette.SpinUntil(reward);
		}

		public void SetRewards(IList<IReward> rewards)
		{
			roulette.Configure(rewards);
		}
	}
}
