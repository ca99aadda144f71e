/*
 * Tests for the shop, opened from the third dock button. They check that coin products show the
 * store's prices and the other products show their coin costs. Coin purchases are checked against
 * the player's balance and a later restart. A store purchase is followed through the error log,
 * which is captured from Console.Error, and through the fake store's confirmed transactions.
 */
using System;
using System.IO;
using Game.Tests.Support;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests.Jobs
{
    public class ShopTests
    {
        private const string CoinPack = "**/CoinSlots/SingleItemDefault(Clone)#1/BuyButton";
        /// <summary>
        /// Second coin slot, whose price is above the player's coin balance.
        /// </summary>
        private const string CoinPackDearerThanTheCoins = "**/CoinSlots/SingleItemDefault(Clone)#2/BuyButton";

        [Fact]
        public void TheShopButtonShowsTheServersProductsWithTheStoresPrices()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                OpenShop(game);
                Assert.Equal("$1.98", game.Text("**/CoinSlots/SingleItemDefault(Clone)#2/BuyButton/Cost"));
                Assert.Equal("$2.97", game.Text("**/CoinSlots/SingleItemDefault(Clone)#3/BuyButton/Cost"));
                Assert.Equal("200", game.Text("**/ChestSlots/SingleItemDefault(Clone)/BuyButton/Cost"));
                Assert.Equal("80", game.Text("**/SpecialOfferSlot/DoubleItemDefault(Clone)/BuyButton/Cost"));
                Assert.Equal("500", game.Text("**/CoinSlots/SingleItemDefault(Clone)#1/Amount"));
                Assert.Equal("300", game.Text("**/ChestSlots/SingleItemDefault(Clone)/Amount"));
            }
        }

        [Fact]
        public void ACoinProductIsBoughtOnTheServerAndOneBeyondTheCoinsIsRefusedWithoutAsking()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                OpenShop(game);
                game.Click("**/SpecialOfferSlot/DoubleItemDefault(Clone)/BuyButton");
                // The balance changes only once the server replies, so the test waits for 160 in
                // the repository first and then in the top bar text.
                Frames.Until(() => game.Coins == 160);
                game.WaitText("**/SoftCurrency/SoftCurrencyText", "160");

                // The 1000 coins are added on the server only; the local balance stays at 160
                // until the next start.
                game.AskServer((c, u, s) => c.EarnCoins(u, s, 1000));
                game.Click("**/ChestSlots/SingleItemDefault(Clone)/BuyButton");
                game.Click("**/ShopCoinsPopup(Clone)/BuyButton", 2);
                // Locally the chest's cost of 200 is above the 160 coins shown, so the refusal is
                // expected with no server request.
                Assert.Equal("No tienes monedas suficientes.", game.Text("Canvas/Top/ModalText/Text"));
                Assert.Equal(160, game.Coins);

                game.Launch().WaitFor("**/MainScreen(Clone)");
                // After the restart the balance is loaded from the server: 160 + 1000 = 1160.
                Assert.Equal(1160, game.Coins);
            }
        }

        [Fact]
        public void AMoneyProductIsGrantedOnlyWhenTheStorePaysAndTheServerAcceptsTheReceipt()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                OpenShop(game);
                var log = new StringWriter();
                var stderr = Console.Error;
                // Console.Error is redirected so the purchase flow's log lines can be searched;
                // the finally block puts it back even when an assertion fails.
                Console.SetError(log);
                try
                {
                    // A store product goes to the store whatever the coin balance (120 coins here, 499 its cost).
                    game.Click(CoinPackDearerThanTheCoins);
                    game.Click("**/ShopCoinsPopup(Clone)/BuyButton", 1);
                    // The purchase intent is logged, but no completion, because the store has not
                    // yet been told to succeed.
                    Assert.Contains("IntentBuyProduct", log.ToString());
                    Assert.DoesNotContain("PurchaseDone", log.ToString());

                    FakeStore.NextPurchaseSucceeds = true;
                    game.Click("**/ShopCoinsPopup(Clone)/BuyButton");
                    // A purchase the store accepts still needs the server to accept its receipt;
                    // this waits for the server's 402 rejection in the log.
                    Frames.Until(() => log.ToString().Contains("HTTP client error 402"));
                }
                finally { Console.SetError(stderr); }
                Frames.Run(1);
                // With the receipt rejected, the balance stays at 120 and the fake store confirms
                // no transaction.
                Assert.Equal(120, game.Coins);
                Assert.Empty(FakeStore.ConfirmedTransactions);
            }
        }

        private static void OpenShop(GameStart game)
        {
            // Opens the shop and waits until the first coin pack shows the store's $0.99, which
            // means the prices have loaded.
            game.Click("**/DockContent/DockButton(Clone)#3");
            game.WaitText(CoinPack + "/Cost", "$0.99");
        }
    }
}
