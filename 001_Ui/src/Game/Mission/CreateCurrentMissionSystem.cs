/*
 * At initialization, asks the mission use cases for the current mission. When there is one, it
 * creates a game entity holding that mission's progress and objective.
 */
using Entitas;
using Mission.Domain;
using Mission.Domain.UseCases;
using Utils;

namespace Game.Mission
{
    public class CreateCurrentMissionSystem : IInitializeSystem
    {
        readonly MissionUseCases _missionUseCases;
        readonly GameContext _gameContext;

        public CreateCurrentMissionSystem(Contexts contexts, MissionUseCases missionUseCases)
        {
            _gameContext = contexts.game;
            _missionUseCases = missionUseCases;
        }

        public void Initialize()
        {
            // When there is no current mission, no MissionProgress entity is created, and the
            // refresh system has nothing to update.
            _missionUseCases.GetCurrent().IfSome(CreateCurrentMission);
        }

        void CreateCurrentMission(CurrentMission currentMission)
        {
            GameEntity gameEntity = _gameContext.CreateEntity();

            MissionProgress progress = currentMission.GetProgress();
            gameEntity.AddMissionProgress(progress.Progress, progress.Objective);
        }
    }
}
