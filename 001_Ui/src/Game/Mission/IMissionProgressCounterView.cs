/*
 * View contract that shows mission progress toward an objective, progress increases, completion
 * and the mission icon.
 */
using UnityEngine;

namespace Game.Mission
{
    public interface IMissionProgressCounterView
    {
        void SetProgress(int progress, int objective);
        void ShowIncreaseProgress();
        void CompleteMission();
        void SetIcon(Sprite icon);
    }
}
