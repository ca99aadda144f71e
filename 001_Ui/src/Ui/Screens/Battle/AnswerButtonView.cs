using UnityEngine;
using UnityEngine.UI;
using Utils;

namespace Ui.Screens.Battle
{
    /// <summary>
    /// One answer of the current question: its text, and its colour once answered (green for the
    /// right answer, red for a wrong one). A disabled answer (bomb power-up) is greyed out and takes
    /// no taps until the next question's answers are set.
    /// </summary>
    public class AnswerButtonView : Button
    {
        [SerializeField] private Text _answerText;

        private static readonly Color DisabledColor = new Color(0.5f, 0.5f, 0.5f);

        public RectTransform RectTransform
        {
            get { return transform as RectTransform; }
        }

        public void SetAnswer(string answer)
        {
            _answerText.text = answer;
            ClearAnswerColor();
        }

        public void SetDisabled(bool disabled)
        {
            interactable = !disabled;
            if (image != null) image.color = (disabled ? DisabledColor : Color.white).WithAlpha(image.color.a);
        }

        public void SetCorrectAnswer(bool correct)
        {
            if (image != null) image.color = correct ? Colors.CorrectAnswer : Colors.IncorrectAnswer;
        }

        public void ClearAnswerColor()
        {
            if (image != null) image.color = Color.white.WithAlpha(image.color.a);
        }

        public void Show(bool show)
        {
            gameObject.SetActive(show);
        }
    }
}
