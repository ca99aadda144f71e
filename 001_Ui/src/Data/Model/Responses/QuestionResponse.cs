/*
 * Serializable question with id, text, answers and correct index; QuestionMapper parses difficulty
 * without regard to case.
 */
using System;
using UnityEngine;

namespace Data.Model.Responses
{
    [Serializable]
    public class QuestionResponse
    {
        public long id;
        public string description;
        public string category;
        public string[] answers;
        public int correctAnswerIndex;

        public string difficulty;
    }
}
