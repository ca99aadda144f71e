/*
 * Mission queries, each returning Maybe: assets and reward with no ordinal or for a given ordinal,
 * plus current and total progress.
 */
using Garvotor.Mission.Presentation;
using UniRx;
using Utils;

namespace Domain.Service
{
    public interface IMissionService
    {
        Maybe<IMissionAssets> GetMissionAssets(int ordinal);

        Maybe<IMissionAssets> GetMissionAssets();

        Maybe<int> GetCurrentProgress();

        Maybe<int> GetTotalProgress();
        
        Maybe<int> GetReward();

        Maybe<int> GetReward(int ordinal);
    }
}
