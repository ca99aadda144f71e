/*
 * Fills in a reward card's portrait, rarity color, copy count and "new" marker; each setter
 * touches only its own component.
 */
using Assets.Scripts.Domain.Model;
using UnityEngine;
using UnityEngine.UI;
using Utils;

namespace Ui.Widgets
{
    public class RewardCardView : MonoBehaviour
    {
        public GameObject NewIndicator;
        public RawImage Portrait;
        public Image RarityColor;
        public Text CopiesCount;

        public void SetPortrait(Texture portrait)
        {
            Portrait.texture = portrait;
        }

        public void SetRarity(RarityType rarity)
        {
            // Each known rarity maps to a shared color; an unknown value logs a warning and keeps
            // the previous color.
            switch (rarity)
            {
                case RarityType.Epic:
                    RarityColor.color = Colors.RarityEpicColor;
                    break;
                case RarityType.Legendary:
                    RarityColor.color = Colors.RarityLegendaryColor;
                    break;
                case RarityType.Normal:
                    RarityColor.color = Colors.RarityNormalColor;
                    break;
                case RarityType.Rare:
                    RarityColor.color = Colors.RarityRareColor;
                    break;
                default:
                    Garvotor.Logger.DLog.Warning("Unknown card rarity");
                    break;
            }
        }

        public void SetCopiesCount(int copies)
        {
            // Example: 3 copies display as "x3".
            CopiesCount.text = string.Format("x{0}", copies);
        }

        public void SetIsNew(bool isNew)
        {
            // Shows or hides the "new" marker object.
            NewIndicator.SetActive(isNew);
        }
    }
}
