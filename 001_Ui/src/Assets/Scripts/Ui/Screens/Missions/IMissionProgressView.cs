/*
 * Mission progress widget: timer, progress and icon arrive as Maybe values, so each may be absent;
 * HideView hides it.
 */
using Assets.Scripts.Ui.Base;
using UnityEngine;
using Utils;

namespace Assets.Scripts.Ui.Screens.Missions
{
    public interface IMissionProgressView : BaseViewContract
    {
        void ShowTimerWidget(Maybe<int> secondsToOpen);
        void ShowMissionProgress(Maybe<int> actual, Maybe<int> total);
        void ShowMissionIcon(Maybe<Sprite> icon);
        void HideView();
    }
}
