/*
 * Mission popup view contract: title, description, reward, progress against objective and icon
 * each arrive as Maybe, so an implementation must handle absent values.
 */
using Assets.Scripts.Ui.Base;
using UnityEngine;
using Utils;

namespace Assets.Scripts.Ui.Screens.Missions.MissionPopup
{
    public interface IMissionPopupView : BaseViewContract
    {
        void SetTitle(Maybe<string> title);
        void SetDescription(Maybe<string> description);
        void SetReward(Maybe<int> reward);
        void SetProgress(Maybe<int> progress, Maybe<int> objetive);
        void SetIcon(Maybe<Sprite> icon);
    }
}
