/*
 * Holds a sprite and a quantity, both set only in the constructor.
 */
using UnityEngine;

namespace Ui.Widgets.Roulette
{
    class SlotDetail
    {

        public SlotDetail(Sprite asset, int quantity)
        {
            Asset = asset;
            Quantity = quantity;
        }

        public Sprite Asset { get; private set; }

        public int Quantity { get; private set; }
    }
}
