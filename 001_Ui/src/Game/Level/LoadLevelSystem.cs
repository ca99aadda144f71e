using System;
using Domain.Repository;
using Entitas;
using Game.Setup;

namespace Game.Level
{
    /// <summary>
    /// Loads the selected level: its number, its bosses and how many questions it has. A level past
    /// the last one plays the last one again.
    /// </summary>
    public class LoadLevelSystem : IInitializeSystem
    {
        private readonly GameContext _gameContext;
        private readonly ILevelDefinitionRepository _levelDefinitionRepository;
        private readonly ISelectedLevelRepository _selectedLevelRepository;

        public LoadLevelSystem(Contexts contexts, ILevelDefinitionRepository levelDefinitionRepository,
            ISelectedLevelRepository selectedLevelRepository)
        {
            _gameContext = contexts.game;
            _levelDefinitionRepository = levelDefinitionRepository;
            _selectedLevelRepository = selectedLevelRepository;
        }

        public void Initialize()
        {
            var level = Math.Max(_selectedLevelRepository.GetLevel(), 1);
            var definition = _levelDefinitionRepository.Get(level).ValueOrDefault(null) ?? _levelDefinitionRepository.GetLast();
            _gameContext.SetLoadedLevel(definition.Level, definition.BossCodes, definition.AvailableQuestions);
        }
    }
}
