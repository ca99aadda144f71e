/*
 * Opens and closes screens by tag and keeps the dock, top bar and generic popup above them. Every
 * open screen lives in _screens. Opening goes through the private ShowScreen, which may clear
 * tutorial highlights and blocking, registers and parents the screen through an ADD UITransaction,
 * then raises the dock and top bar again. Closing removes the entry before disposing the screen.
 * Start opens InitScreen and creates the hidden popup, while Initialize must run before any dock
 * or top bar method, because it sets those fields.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Tutorial;
using Assets.Scripts.Ui;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.Main;
using Assets.Scripts.Ui.Screens.TopView;
using DG.Tweening;
using Ui.Widgets;
using UnityEngine;
using UnityEngine.UI;
using Utils;

namespace Ui.Base {
    /// <summary>
    /// GetCanvas uses Single over these pairs, so each CanvasPosition a screen requests needs
    /// exactly one entry, or InvalidOperationException is thrown.
    /// </summary>
    [System.Serializable]
    public class CanvasByPosition {
        public CanvasPosition CanvasPosition;
        public Canvas Canvas;
    }
    
    public class UiManager : MonoBehaviour, IUiManager {
        /// <summary>
        /// Anchored y used while hidden; showing sets y back to 0.
        /// </summary>
        private const float DockHiddenPosition = -600f;
        private const float TopBarHiddenPosition = 500f;

        private const string DockPath = "UI/Screens/DockScreen";
        private const string TopBarPath = "UI/Screens/TopBar";
        private const string GenericPopUp = "UI/Screens/GenericPopup";
        private const string TutorialOverlayName = "Tutorial-overlay";
        private const string TutorialHightlightPath = "Materials/TutorialHighlight";

        public ModalText ModalText;
        public string InitScreen;
        public Canvas MainCanvas;
        public Canvas TopCanvas;
        public List<CanvasByPosition> CanvasByPositions;

        private DockScreen _dock;
        private RectTransform _dockRectTransform;
        private TopBarView _topBar;
        private RectTransform _topBarRectTransform;
        private GenericPopUpView _genericPopUp;

        private readonly Dictionary<string, UiScreen> _screens = new Dictionary<string, UiScreen>();

        /// <summary>
        /// Override sorting orders: screens opened on top use 10, above the dock and top bar at 5.
        /// </summary>
        private const int ScreenSortOrder = 5;
        private const int PopUpSortOrder = 10;      

        /// <summary>
        /// If Initialize has not run yet, the dock and top bar are still null here and ShowOnTop
        /// skips them.
        /// </summary>
        public void Start() {
            ShowScreen(InitScreen);
            CreateGenericPopUp();
        }

        private void CreateGenericPopUp() {
            _genericPopUp = Instantiate(Resources.Load<GenericPopUpView>(GenericPopUp), TopCanvas.transform);
            _genericPopUp.gameObject.SetActive(false);
        }

        /// <summary>
        /// Disposes every open screen but leaves the dictionary as it is.
        /// </summary>
        public void OnDestroy() {
            foreach(UiScreen screen in _screens.Values) {
                screen.Dispose();
            }
        }

        /// <summary>
        /// A tag already registered leaves everything unchanged. Passing false to SetParent keeps
        /// the prefab's local layout rather than its world position.
        /// </summary>
        private void AddAsAChild(UiScreen uiScreen) {
            if(_screens.ContainsKey(uiScreen.Tag)) return;

            GameObject loadedGameObject = uiScreen.GetLoadedGameObject();
            Canvas canvas = GetCanvas(loadedGameObject);

            loadedGameObject.transform.SetParent(canvas.transform, false);

            _screens.Add(uiScreen.Tag, uiScreen);
        }

        /// <summary>
        /// Takes the CanvasSelector's position, with CanvasPosition.Main as the default value.
        /// </summary>
        private Canvas GetCanvas(GameObject gameObject) {
            CanvasPosition canvasPosition = gameObject.GetComponent<CanvasSelector>().ToMaybe().
                Map(selector => selector.CanvasPosition).
                ValueOrDefault(CanvasPosition.Main);

            Canvas canvas = CanvasByPositions.Single(canvasByPosition => canvasByPosition.CanvasPosition == canvasPosition).Canvas;
            return canvas;
        }

        private void RemoveChild(UiScreen uiScreen) {
            RemoveChild(uiScreen.Tag);
        }

        /// <summary>
        /// An unknown tag is ignored, and the entry leaves the dictionary before Dispose runs.
        /// </summary>
        private void RemoveChild(string screenTag) {
            if(!_screens.ContainsKey(screenTag)) return;

            UiScreen screen = _screens[screenTag];
            _screens.Remove(screenTag);
            screen.Dispose();
        }

        /// <summary>
        /// Other transaction types do nothing.
        /// </summary>
        private void Apply(UITransaction uiTransaction) {
            switch(uiTransaction._action) {
                case UITransactionType.ADD:
                    AddAsAChild(uiTransaction._uiScreen);
                    break;
                case UITransactionType.REMOVE:
                    RemoveChild(uiTransaction._uiScreen);
                    break;
                case UITransactionType.REMOVE_BY_TAG:
                    RemoveChild(uiTransaction._tag);
                    break;
            }
        }

        /// <summary>
        /// The dock and top bar must exist before they are hidden, since hiding sets their anchored
        /// positions.
        /// </summary>
        public void Initialize() {
            CreateHighlightViews();
            CreateDock();
            CreateTopBar();
            HideDock();
            HideTopBar();
        }

        public void ClearScreens() {
            // Keys are copied first because CloseScreen removes entries, and changing a Dictionary
            // while enumerating its keys throws.
            List<string> relevantScreens = new List<string>(_screens.Keys.ToArray());
            foreach(string key in relevantScreens) {
                CloseScreen(key);
            }
        }

        /// <summary>
        /// An open tag reuses the existing screen and sets the data on it. Throws
        /// ArgumentException if the prefab lacks the data interface.
        /// </summary>
        public UiScreen ShowScreen<TDataType>(string screenTag, TDataType data, bool clearHighlights = true) {
            bool isOpen = _screens.ContainsKey(screenTag);
            UiScreen createdScreen = isOpen ? _screens[screenTag] : UiScreen.CreateWithGameObject(screenTag);
            // A screen created here that lacks the interface is disposed before
            // CheckIfScreenIsDataPopulable throws; an already open one stays open. SetData runs
            // before a new screen is registered and parented.
            var screenWithData = createdScreen.GetLoadedGameObject().GetComponent<IDataSettableUIScreen<TDataType>>();
            
            if(screenWithData == null && !isOpen) createdScreen.Dispose();
            CheckIfScreenIsDataPopulable(screenTag, screenWithData);
            screenWithData.SetData(data);
            return ShowScreen(screenTag, createdScreen, clearHighlights);
        }
        
        private void CheckIfScreenIsDataPopulable<TDataType>(string screenTag, IDataSettableUIScreen<TDataType> populable) {
            if (populable != null) return;
            
            string exceptionMessage = $"Screen '{screenTag}' doesn't implement 'IDataSettableUIScreen<{typeof(TDataType).Name}>'";
            throw new System.ArgumentException(exceptionMessage);
        }
        
        public UiScreen ShowScreen (string screenTag, bool clearHighlights = true) {
            // An open tag returns its screen as is, with no highlight clearing and no re-sorting
            // of the dock and top bar.
            return _screens.ContainsKey(screenTag) ? _screens[screenTag] : ShowScreen(screenTag, UiScreen.CreateWithGameObject(screenTag), clearHighlights);
        }

        public UiScreen ShowScreen (string screenTag, GameObject prefab, bool clearHighlights = true) {
            return _screens.ContainsKey(screenTag) ? _screens[screenTag] : ShowScreen(screenTag, UiScreen.CreateWithGameObject(prefab, screenTag), clearHighlights);
        }

        /// <summary>
        /// Raises the screen, new or already open, to PopUpSortOrder so it draws above the dock and
        /// top bar.
        /// </summary>
        public UiScreen ShowScreenOnTop(string screenTag, bool clearHighlights = true) {
            UiScreen screen = ShowScreen(screenTag, true);
            GameObject loadedGameObject = screen.GetLoadedGameObject();
            ShowOnTop(loadedGameObject.transform, PopUpSortOrder);

            return screen;
        }

        public UiScreen ShowScreenOnTop<TDataType>(string screenTag, TDataType data, bool clearHighlights = true) {
            UiScreen screen = ShowScreen(screenTag, data, true);
            GameObject loadedGameObject = screen.GetLoadedGameObject();
            ShowOnTop(loadedGameObject.transform, PopUpSortOrder);

            return screen;
        }

        private UiScreen ShowScreen(string screenTag, UiScreen screen, bool clearHighlights = true) {
            if(clearHighlights) {
                // Highlighted graphics get their materials back and every blocked group is
                // released.
                GetUiHighlightView().HideHighlights(0.5f);
                GetUiHighlightView().UnblockAllUIElements();
            }

            UITransaction commitTransaction = new UITransaction(screen, UITransactionType.ADD, screenTag);
            Apply(commitTransaction);

            // Re-raised after every open so both stay the last siblings under their parents, with
            // sort order 5.
            ShowOnTop(_dock, ScreenSortOrder);
            ShowOnTop(_topBar, ScreenSortOrder);

            return screen;
        }

        public void CloseScreen(string screenTag) {
            UITransaction transaction = new UITransaction(UITransactionType.REMOVE_BY_TAG, screenTag);
            Apply(transaction);
        }

        private void CreateDock() {
            _dock = (Instantiate(Resources.Load(DockPath)) as GameObject).GetComponent<DockScreen>();
            _dock.transform.SetParent(MainCanvas.transform, false);
            _dock.UIManager = this;
            _dockRectTransform = _dock.GetComponent<RectTransform>();
        }

        public void ShowDock() {
            _dockRectTransform.anchoredPosition = new Vector2(_dockRectTransform.anchoredPosition.x, 0);
            _dock.Show();
        }

        public void HideDock() {
            _dockRectTransform.anchoredPosition = new Vector2(_dockRectTransform.anchoredPosition.x, DockHiddenPosition);
            _dock.Hide();
        }

        public DockScreen GetDock() {
            return _dock;
        }

        private void CreateTopBar() {
            _topBar = (Instantiate(Resources.Load(TopBarPath)) as GameObject).GetComponent<TopBarView>();
            _topBar.transform.SetParent(TopCanvas.transform, false);
            _topBarRectTransform = _topBar.GetComponent<RectTransform>();
            _topBar.Init();
        }

        public void ShowTopBar() {
            _topBarRectTransform.anchoredPosition = new Vector2(_topBarRectTransform.anchoredPosition.x, 0);
            _topBar.Show();
            RefreshTopBarInfo();
        }

        public void HideTopBar() {
            _topBarRectTransform.anchoredPosition = new Vector2(_topBarRectTransform.anchoredPosition.x, TopBarHiddenPosition);
            _topBar.Hide();
        }

        /// <summary>
        /// Comparing to false uses Unity's bool conversion, so a null or destroyed component
        /// returns early, as does one whose own active flag is off. The object must carry a Canvas,
        /// because its sorting is overridden without a null check.
        /// </summary>
        private void ShowOnTop(Component component, int sortOrder) {
            if(component == false || !component.gameObject.activeSelf) return;

            GraphicRaycaster graphicRaycasterComponent = component.gameObject.gameObject.GetComponent<GraphicRaycaster>();
            if(graphicRaycasterComponent == null) {
                component.gameObject.gameObject.AddComponent<GraphicRaycaster>();
            }

            Canvas saveComponent = component.gameObject.GetComponent<Canvas>();
            saveComponent.overrideSorting = true;
            saveComponent.sortingOrder = sortOrder;
            component.transform.SetAsLastSibling();
        }

        public void RefreshTopBarInfo() {
            _topBar.SetInfo();
        }

        public void ShowModalText(string key) {
            ModalText.ShowText(key);
        }

        public void ShowModalText(string key, Dictionary<string, object> parameters) {
            ModalText.ShowText(key, parameters);
        }

        /// <summary>
        /// Needs Camera.main to have a direct child named Tutorial-overlay; otherwise
        /// Transform.Find returns null and reading gameObject throws.
        /// </summary>
        private void CreateHighlightViews() {
            GameObject cameraOverlay = Camera.main.transform.Find(TutorialOverlayName).gameObject;
            GameObjectHighlightView gameObjectHighlightView = GetGameObjectHighlightView();
            gameObjectHighlightView.SetCameraBackgroundPlane(cameraOverlay);
            gameObjectHighlightView.SetOverlayMaterial((Material)Resources.Load(TutorialHightlightPath));
        }

        private UIHighlightView GetUiHighlightView() {
            return ApplicationContext.Get().GetApplicationComponent().GetUIHighlightView();
        }

        private GameObjectHighlightView GetGameObjectHighlightView() {
            return ApplicationContext.Get().GetApplicationComponent().GetGameObjectHighlightView();
        }

        public GenericPopUpView BuildGenericPopUp() {
            return InstantiateGenericPopupIfNeeded().DoIntroAnimation();
        }

        /// <summary>
        /// Reuses the single popup made in Start rather than creating one. Setting it as last
        /// sibling makes it draw over the top canvas's other children.
        /// </summary>
        private GenericPopUpView InstantiateGenericPopupIfNeeded() {
            _genericPopUp.transform.SetAsLastSibling();
            _genericPopUp.gameObject.SetActive(true);
            
            return _genericPopUp;
        }

        /// <summary>
        /// Closes every screen, hides and resets the dock, then reopens InitScreen as at startup.
        /// </summary>
        public void Restart() {
            ClearScreens();
            HideDock();
            HideTopBar();
            _dock.Reset();
            ShowScreen(InitScreen);
        }

        public void ShowAddCoinInTopBar(int oldPlayerCoin, int newPlayerCoin) {
            // Overload for callers with nothing to run after the animation.
            _topBar.ShowAddCoinAnimation(oldPlayerCoin, newPlayerCoin, () => {
                //nop
            });
        }

        public void ShowAddCoinInTopBar(int oldPlayerCoin, int newPlayerCoin, TweenCallback onCompleteCallback) {
            _topBar.ShowAddCoinAnimation(oldPlayerCoin, newPlayerCoin, onCompleteCallback);
        }

        public void ShowConsumeLivesInTopBar(TweenCallback onCompleteCallback) {
            // Always shows an amount of 1 being consumed.
            _topBar.ShowConsumeEnergyInTopBar(1, onCompleteCallback);
        }

        public void ShowUnlimitedEnergy() {
            _topBar.ShowUnlimitedEnergy();
        }

        public TopBarView GetTopBarView() {
            return _topBar;
        }

        public void ShowMainScreenWithDock() {
            ShowScreen(AppScreens.MainScreen);
            ShowDock();
            GetDock().ShowMainScreen();
        }
    }
}
