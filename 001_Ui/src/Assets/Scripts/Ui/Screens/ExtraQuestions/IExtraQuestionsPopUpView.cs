/*
 * Extra questions popup view: shows the coin cost and question count, and closes.
 */
using Assets.Scripts.Ui.Base;

namespace Assets.Scripts.Ui.Screens.ExtraQuestions
{
    public interface IExtraQuestionsPopUpView : BaseViewContract
    {
        void SetCoinCost(int coins);
        void SetExtraQuestions(int extraQuestions);
        void Close();
    }
}
