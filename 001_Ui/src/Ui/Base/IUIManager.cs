/*
 * Declares the UI manager. It shows screens by string tag, with or without data or a prefab,
 * either normally or on top, and closes them by tag. It also controls the dock and top bar, shows
 * modal text and generic popups, and runs coin, lives and energy displays in the top bar. The show
 * methods return the UiScreen they display.
 */
namespace Ui.Base
{
    using Assets.Scripts.Ui.Base;
    using Assets.Scripts.Ui.Screens.TopView;
    using DG.Tweening;
    using System.Collections.Generic;
    using UnityEngine;
    using Widgets;

    public interface IUiManager
    {
        void Initialize();
        /// <summary>
        /// Every show overload defaults clearHighlights to true, so a caller must pass false
        /// explicitly to opt out.
        /// </summary>
        UiScreen ShowScreen<DataType>(string screenTag, DataType data, bool clearHighlights = true);
        UiScreen ShowScreen(string screenTag, GameObject prefab, bool clearHighlights = true);
        UiScreen ShowScreen(string screenTag, bool clearHighlights = true);
        UiScreen ShowScreenOnTop(string screenTag, bool clearHighlights = true);
        UiScreen ShowScreenOnTop<DataType>(string screenTag, DataType data, bool clearHighlights = true);
        void CloseScreen(string screenTag);
        void Restart();
        void ShowDock();
        void HideDock();
        Assets.Scripts.Ui.Screens.Main.DockScreen GetDock();
        void ShowTopBar();
        void HideTopBar();
        void RefreshTopBarInfo();
        void ShowModalText(string key);
        void ShowModalText(string key, Dictionary<string, object> parameters);
        GenericPopUpView BuildGenericPopUp();
        /// <summary>
        /// Both ShowAddCoinInTopBar overloads take the old and new coin amounts; the later one also
        /// takes a DOTween callback to run on completion.
        /// </summary>
        void ShowAddCoinInTopBar(int start, int end);
        void ShowMainScreenWithDock();
        void ShowAddCoinInTopBar(int oldPlayerCoin, int newPlayerCoin, TweenCallback onCompleteCallback);
        void ShowConsumeLivesInTopBar(TweenCallback onCompleteCallback);
        void ShowUnlimitedEnergy();
        TopBarView GetTopBarView();
    }
}
