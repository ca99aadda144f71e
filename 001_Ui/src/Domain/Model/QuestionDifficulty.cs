/*
 * Question difficulty levels, from Easy to Hard.
 */
namespace Domain.Model {
    public enum QuestionDifficulty {
        Easy,
        Medium,
        Hard
    }
}
