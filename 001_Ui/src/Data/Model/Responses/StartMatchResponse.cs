/*
 * Serializable match-start response with the match id and its list of questions.
 */
using System.Collections.Generic;
using System;

namespace Data.Model.Responses
{
    [Serializable]   
    public class StartMatchResponse
    {
        public IList<QuestionResponse> questionResponses;
        public string matchId;
    }
}
