using System.IO;
using Game.Tests.Support;
using UnityEngine;
using Xunit;
using Inspector = UnityPlayer.Inspector;

namespace Game.Tests.Jobs
{
    public class ShopTests
    {
        [Fact]
        public void Explore()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                game.Click("**/DockContent/DockButton(Clone)#3", 1);
                game.WaitText("**/CoinSlots/SingleItemDefault(Clone)#1/BuyButton/Cost", "$0.99");
                File.WriteAllText("/tmp/jobtests/shop.txt", Inspector.Show());
                game.Click("**/CoinSlots/SingleItemDefault(Clone)#1/BuyButton");
                File.WriteAllText("/tmp/jobtests/shop2.txt", Inspector.Show());
                UnityEngine.Purchasing.FakeStore.NextPurchaseSucceeds = true;
                game.Click("**/ShopCoinsPopup(Clone)/BuyButton", 2);
                File.WriteAllText("/tmp/jobtests/shop3.txt", Inspector.Show() + "\n" + game.Coins + " " + UnityEngine.Purchasing.FakeStore.ConfirmedTransactions.Count);
            }
        }
    }
}
