/*
 * World visualizer view: creates world views from configuration and definition or as placeholders,
 * sizes the scroll rect, centers or snaps the scroll panel, and scales world views with or without
 * a tween.
 */
using Assets.Scripts.Ui.Base;
using Configuration.Levels;
using Domain.Model;

namespace Assets.Scripts.Ui.Screens.World
{
    public interface IWorldVisualizerView : BaseViewContract
    {
        void CreateWorldView(WorldConfiguration worldConfiguration, WorldDefinition worldDefinition);
        void SetRectScrollWidth();
        void CreatePlaceholderWorldView();
        void CenterScrollPanelWithCurrentLevelWorld();
        void SnapScrollPanelToNewSelectedWorld();
        void ScaleWorldViewsWithTween();
        void ScaleWorldViewsWithoutTween();
    }
}
