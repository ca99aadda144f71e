/*
 * Runs once at initialization and sets unique question progress so that remaining and total both
 * equal the loaded level's AvailableQuestions. LoadedLevel must already be set.
 */
using Entitas;

namespace Game.Question
{
    public class CreateQuestionsSystem : IInitializeSystem
    {
        private readonly GameContext _gameContext;

        public CreateQuestionsSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
        }

        public void Initialize()
        {
            var numberOfQuestions = _gameContext.loadedLevel.AvailableQuestions;

            _gameContext.SetQuestionProgress(numberOfQuestions, numberOfQuestions);
        }
    }
}
