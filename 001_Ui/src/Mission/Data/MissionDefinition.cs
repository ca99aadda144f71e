/*
 * Serializable mission entry edited in the catalogue asset, serving both as the domain mission and
 * as its display assets.
 */
using System;
using Garvotor.Mission.Presentation;
using Mission.Domain;
using Mission.Domain.Service;
using UnityEngine;
using Utils;

namespace Mission.Data
{
    /// <summary>
    /// One mission of the catalogue: reach Objective events of its Type, for Reward coins. Title
    /// and Description are shown as they are.
    /// </summary>
    [Serializable]
    public class MissionDefinition : IMission, IMissionAssets
    {
        public int Ordinal;
        public MissionType Type;
        public int Objective;
        public int Reward;
        public string Title;
        public string Description;
        public Sprite Icon;

        public int GetOrdinal()
        {
            return Ordinal;
        }

        /// <summary>
        /// A new strategy is built on each call, so the result reflects the tracker's counts at
        /// that moment, capped at Objective.
        /// </summary>
        public MissionProgress GetProgress(IMissionEventsTracker missionEventsTracker)
        {
            return new MissionTypeProgressStrategy(Type, Objective).GetProgress(missionEventsTracker);
        }

        public int GetReward()
        {
            return Reward;
        }

        /// <summary>
        /// Icon, Description and Title are wrapped with ToMaybe to fit the assets interface, which
        /// hands each field back as a Maybe.
        /// </summary>
        public Maybe<Sprite> GetMissionIcon()
        {
            return Icon.ToMaybe();
        }

        public Maybe<string> GetMissionDescription()
        {
            return Description.ToMaybe();
        }

        public Maybe<string> GetMissionTitle()
        {
            return Title.ToMaybe();
        }

        /// <summary>
        /// Explicit implementation: callers through IMissionAssets get the reward wrapped as Some,
        /// while callers through IMission or the class get the plain int from the GetReward above.
        /// </summary>
        Maybe<int> IMissionAssets.GetReward()
        {
            return Maybe<int>.Some(Reward);
        }
    }
}
