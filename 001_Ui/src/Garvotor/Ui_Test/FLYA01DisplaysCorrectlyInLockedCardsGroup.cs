/*
 * Checks that the FLYA01 card in the deck screen's locked card group shows all of its parts. The
 * sub-test's steps are forwarded first, so the test runner drives them before any lookup below.
 * Then seven child objects of the card are awaited one after another, each with a timeout of 5:
 * body, avatar, rarity indicator, frame, AlphaToken, lock icon and locked text.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;

namespace Garvotor.Ui_Test
{
    public class FLYA01DisplaysCorrectlyInLockedCardsGroup
    {
        [UITest]
        public IEnumerable FLYA01DisplaysCorrectly()
        {
            FLYA01InLockedCardsGroupSubTest FLYA01Subtest = new FLYA01InLockedCardsGroupSubTest();
            foreach(var result in FLYA01Subtest.Run())
            {
                // An iterator's body runs only when it is enumerated, so without this loop the
                // sub-test's steps would never execute.
                yield return result;
            }
            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5f);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5f);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5f);

            var frameIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01/FrameCard");
            yield return frameIsDisplayed.Timeout(5f);

            var lockedCardIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01/AlphaToken");
            yield return lockedCardIndicatorIsDisplayed.Timeout(5f);  
            
            var lockedIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01/Locked");
            yield return lockedIconIsDisplayed.Timeout(5f);  
           
            var lockedTextIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01/LockedText");
            yield return lockedTextIsDisplayed.Timeout(5f);  
        }  
        
    }
}
