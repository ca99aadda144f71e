/*
 * Checks the ITMA03 card in the locked card group of the deck screen. The sub-test's steps are
 * forwarded first. Then seven parts of the card are awaited one after another, each with a timeout
 * of 5: body, avatar, rarity indicator, frame, AlphaToken, lock icon and locked text.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;

namespace Garvotor.Ui_Test
{
    public class ITMA03DisplaysCorrectlyInLockedCardsGroup
    {
        [UITest]
        public IEnumerable ITMA03DisplaysCorrectly()
        {
            
            ITMA03InLockedCardsGroupSubTest ITMA03Subtest = new ITMA03InLockedCardsGroupSubTest();
            foreach(var result in ITMA03Subtest.Run())
            {
                // An iterator's body runs only when it is enumerated, so this loop is what
                // executes the sub-test. All its steps complete before the card's parts are
                // searched.
                yield return result;
            }
            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/ITMA03/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5f);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/ITMA03/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5f);

            var rarityIndicatorFrameIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/ITMA03/RarityIndicator");
            yield return rarityIndicatorFrameIsDisplayed.Timeout(5f);

            var frameIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/ITMA03/FrameCard");
            yield return frameIsDisplayed.Timeout(5f);

            var lockedCardIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/ITMA03/AlphaToken");
            yield return lockedCardIndicatorIsDisplayed.Timeout(5f);   
            
            // The lock icon and locked text set this group's checks apart from the deck group
            // ones, which look for gem cost and level instead.
            var lockedIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/ITMA03/Locked");
            yield return lockedIconIsDisplayed.Timeout(5f);  
           
            var lockedTextIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/ITMA03/LockedText");
            yield return lockedTextIsDisplayed.Timeout(5f);  
        }  
        
    }
}
