using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using Data.Model.Responses;

namespace Assets.Scripts.Domain.Repository
{
    /// <summary>
    /// The questions of the current match and the four on screen.
    /// </summary>
    public interface IQuestionRepository
    {
        int StoreQuestions(IList<QuestionResponse> questionResponses);
        void ClearQuestionCache();
        List<Question> GetNext4Questions();
        List<int> GetIndexOfDirtyQuestions();
        Question GetQuestionById(long questionId);
        void AnsweredQuestion(long questionId);
    }
}
