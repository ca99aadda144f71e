/*
 * Code and rarity of a card not yet discovered; the group view uses the code to name and texture
 * each spawned item.
 */
using Assets.Scripts.Domain.Model;

namespace Ui.Screens.Deck.View.Model
{
    public class ToBeDiscoveredCardViewModel
    {
        public string Code { get; private set; }
        public RarityType RarityType { get; private set; }

        public ToBeDiscoveredCardViewModel(string code, RarityType rarityType)
        {
            Code = code;
            RarityType = rarityType;
        }
    }
}
