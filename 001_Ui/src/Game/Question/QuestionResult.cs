/*
 * The four outcomes of a question, including running out of time and skipping.
 */
namespace Game.Question
{
    public enum QuestionResult
    {
        Correct,
        Incorrect,
        TimeUp,
        Skipped
    }
}
