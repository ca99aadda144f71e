/*
 * Supplies a mission's icon, description, title and reward, each wrapped in Maybe.
 */
using UnityEngine;
using Utils;

namespace Garvotor.Mission.Presentation
{
    public interface IMissionAssets
    {
        Maybe<Sprite> GetMissionIcon();

        Maybe<string> GetMissionDescription();

        Maybe<string> GetMissionTitle();
        Maybe<int> GetReward();
    }
}
