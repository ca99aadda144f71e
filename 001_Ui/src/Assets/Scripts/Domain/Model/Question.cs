/*
 * Holds a question with its answer strings, an integer CorrectAnswer, a category and a difficulty,
 * all set once in the constructor.
 */
using Domain.Model;

namespace Assets.Scripts.Domain.Model
{
    public class Question
    {
        public long Id { get; private set; }
        public string Text { get; private set; }
        public string[] Answers { get; private set; }
        public int CorrectAnswer { get; private set; }
        public string Category { get; private set; }
        public QuestionDifficulty Difficulty { get; private set; }

        public Question(long id, string text, string[] answers, int correctAnswer, 
            string category, QuestionDifficulty difficulty)
        {
            Id = id;
            Text = text;
            Answers = answers;
            CorrectAnswer = correctAnswer;
            Category = category;
            Difficulty = difficulty;
        }

        /// <summary>
        /// Uses plain equality with CorrectAnswer, and the answer is not checked against the length
        /// of Answers.
        /// </summary>
        public bool IsCorrectAnswer(int answer)
        {
            return CorrectAnswer == answer;
        }
    }
}
