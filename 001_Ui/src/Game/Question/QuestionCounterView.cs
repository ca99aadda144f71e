/*
 * MonoBehaviour that registers itself as a game entity on Start. It shows the remaining question
 * count through a text field and an Animator integer, and a warning object appears when few
 * questions remain. Start must run before SetRemainingQuestions or ShowOutOfQuestionWarning,
 * because both use the animator and the warning instance it creates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.Question
{
    public class QuestionCounterView : MonoBehaviour
    {
        private const string QuestionCountParameterName = "QuestionCount";

        [SerializeField]
        private Text _remainingQuestionsText = default;

        [SerializeField]
        private Transform _warningFeedbackHolder = default;

        [SerializeField]
        private GameObject _warningFeedbackPrefab = default;

        private Animator _animator;

        private GameObject _outOfQuestionFeedback;

        public void Start()
        {
            _animator = GetComponent<Animator>();
            CreateEntity();
            SetOutOfQuestionWarning();
            ShowOutOfQuestionWarning(false);
        }

        private void SetOutOfQuestionWarning()
        {
            _outOfQuestionFeedback = Instantiate(_warningFeedbackPrefab, _warningFeedbackHolder);
            var newPosition = _outOfQuestionFeedback.transform.position;
            // Only the world z changes, set to -130; x and y stay as instantiated under the
            // holder.
            newPosition.z = -130f;
            _outOfQuestionFeedback.transform.position = newPosition;
        }

        public void ShowOutOfQuestionWarning(bool show)
        {
            _outOfQuestionFeedback.SetActive(show);
        }

        private void CreateEntity()
        {
            var gameContext = ApplicationContext.Get().GetApplicationComponent().GetContexts().game;
            var entity = gameContext.CreateEntity();
            entity.AddQuestionCounterView(this);
            entity.AddView(gameObject);
        }

        public void SetRemainingQuestions(int currentAnsweredQuestions, int totalQuestions)
        {
            _animator.SetInteger(QuestionCountParameterName, currentAnsweredQuestions);
            _remainingQuestionsText.text = currentAnsweredQuestions.ToString();
            // The first argument is the remaining count passed by RefreshQuestionCounterSystem.
            // The warning shows for 1, 2 or 3 and hides at 0 or at 4 and above.
            ShowOutOfQuestionWarning(currentAnsweredQuestions <= 3 && currentAnsweredQuestions > 0);
        }
    }
}
