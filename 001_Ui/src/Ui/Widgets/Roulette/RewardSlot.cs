/*
 * Shows one roulette reward as an image with an "x" quantity label. Only coin rewards are handled;
 * any other reward type throws.
 */
using System;
using Reward;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets.Roulette
{
	public class RewardSlot : MonoBehaviour
	{
		public Image rewardAssets;
		public Image image;
		public Text quantityText;

		public void Configure(IReward reward)
		{
			SlotDetail details = GetDetail(reward);

			image.sprite = details.Asset;
			// Example: an amount of 250 displays as "x250".
			quantityText.text = "x" + details.Quantity;
		}

		private SlotDetail GetDetail(IReward reward)
		{
			if(reward.GetRewardType() == RewardType.Coins)
			{
				// A reward that reports Coins but is not a CoinReward makes this cast throw
				// InvalidCastException.
				CoinReward coinReward = (CoinReward) reward;
				// Passes the image's current sprite as the asset, so configuring a slot changes
				// only the quantity text.
				return new SlotDetail(image.sprite, coinReward.Amount);
			}
			else
			{
				throw new Exception("Missing reward information for type " + reward.GetRewardType());
			}
		}

	}
}
