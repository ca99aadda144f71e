using Entitas;

namespace Game.Question
{
    /// <summary>
    /// Creates the match's one offer of extra questions, made when the questions run out.
    /// </summary>
    public class CreateExtraQuestionsSystem : IInitializeSystem
    {
        public const int CoinCost = 50;
        public const int ExtraQuestions = 5;

        private readonly GameContext _gameContext;

        public CreateExtraQuestionsSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
        }

        public void Initialize()
        {
            _gameContext.CreateEntity().AddExtraQuestions(CoinCost, ExtraQuestions);
        }
    }
}
