/*
 * Serializable wrapper around an array of question responses.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class QuestionListResponse
    {
        public QuestionResponse[] questionResponses;
    }
}
