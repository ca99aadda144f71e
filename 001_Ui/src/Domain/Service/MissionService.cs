/*
 * Answers mission queries by first reading the current mission ordinal from the current-mission
 * repository. It then reads either the mission itself, for progress, or the mission's assets, for
 * the reward and presentation data. GetReward() and GetMissionAssets() return None when no current
 * ordinal is set, while the overloads that take an ordinal skip that lookup. Progress is computed
 * on demand through the mission's GetProgress with the events tracker, so nothing is cached
 * between calls.
 */
using Mission.Domain;
using Mission.Domain.Service;
using Utils;

namespace Domain.Service
{
    public class MissionService : IMissionService
    {
        private ICurrentMissionRepository _currentMissionRepository;
        private IMissionAssetsRepository _missionAssetsRepository;
        private IMissionRepository _missionRepository;
        private IMissionEventsTracker _missionEventsTracker;

        public MissionService(ICurrentMissionRepository currentMissionRepository,
            IMissionRepository missionRepository, IMissionAssetsRepository missionAssetsRepository,
            IMissionEventsTracker missionEventsesTracker)
        {
            _currentMissionRepository = currentMissionRepository;
            _missionRepository = missionRepository;
            _missionAssetsRepository = missionAssetsRepository;
            _missionEventsTracker = missionEventsesTracker;
        }

        public Maybe<int> GetCurrentProgress()
        {
            var missionMaybe = GetMission();
            if (!missionMaybe.HasValue())
                return Maybe<int>.None();

            // Both progress queries read the same GetProgress result, Progress here and Objective
            // in GetTotalProgress, so a mission at 3 of 10 gives 3 and 10.
            var progress = missionMaybe.Value.GetProgress(_missionEventsTracker);
            return Maybe<int>.Some(progress.Progress);
        }

        public Maybe<int> GetTotalProgress()
        {
            var missionMaybe = GetMission();

            if (!missionMaybe.HasValue())
                return Maybe<int>.None();

            var progress = missionMaybe.Value.GetProgress(_missionEventsTracker);
            return Maybe<int>.Some(progress.Objective);
        }

        public Maybe<int> GetReward()
        {
            var missionOrdinal = _currentMissionRepository.Get();
            if (!missionOrdinal.HasValue())
                return Maybe<int>.None();

            var ordinal = missionOrdinal.Value;
            var missionAssets = _missionAssetsRepository.GetAssets(ordinal);

            // The reward comes from the mission's assets rather than from the mission repository,
            // so it depends only on the ordinal.
            return missionAssets.Value.GetReward();
        }

        public Maybe<int> GetReward(int ordinal)
        {
            var missionAssets = _missionAssetsRepository.GetAssets(ordinal);
            return missionAssets.Value.GetReward();
        }

        public Maybe<Garvotor.Mission.Presentation.IMissionAssets> GetMissionAssets(int ordinal)
        {
            return _missionAssetsRepository.GetAssets(ordinal);
        }

        public Maybe<Garvotor.Mission.Presentation.IMissionAssets> GetMissionAssets()
        {
            var ordinal = _currentMissionRepository.Get();
            if (!ordinal.HasValue())
                return Maybe<Garvotor.Mission.Presentation.IMissionAssets>.None();

            var value = ordinal.Value;

            return _missionAssetsRepository.GetAssets(value);
        }

        private Maybe<IMission> GetMission()
        {
            var ordinal = _currentMissionRepository.Get();
            // Without a current ordinal no mission is loaded and the default Maybe is returned.
            if (!ordinal.HasValue())
                return default(Maybe<IMission>);

            var missionOrdinal = ordinal.Value;
            var missionMaybe = _missionRepository.Get(missionOrdinal);

            return missionMaybe;
        }
    }
}
