/*
 * Converts a question response into a domain Question, reading the difficulty text as a
 * QuestionDifficulty member.
 */
using Domain.Model;
using Domain.Mapper;
using Assets.Scripts.Domain.Model;
using Data.Model.Responses;

namespace Assets.Scripts.Data.Mapper
{
    public class QuestionMapper : IMapper<QuestionResponse, Question>
    {
        public Question Map(QuestionResponse input)
        {
            // Parsing ignores case, so any casing of a member name matches; null or unknown
            // difficulty text makes Enum.Parse throw.
            return new Question(input.id, input.description, input.answers, input.correctAnswerIndex, input.category,
                (QuestionDifficulty) System.Enum.Parse(typeof(QuestionDifficulty), input.difficulty, true));
        }
    }
}
