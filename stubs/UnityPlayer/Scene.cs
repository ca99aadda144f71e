// Stand-in for the Unity player: the game's scene, its root objects with the values the scene file gives them.
using System.Collections.Generic;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui.Base;
using Configuration;
using Game;
using Ui.BackButton;
using Ui.Base;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static class Scene
    {
        public const string InitScreen = "SplashScreen";
        public const string ArenaConfigurationPath = "Configuration/ArenaConfiguration";

        // Loads the scene as Unity does: every object holds its values before the first Awake, the cameras
        // are up, and the ApplicationContext wakes first (it builds what the others ask it for).
        public static ApplicationContext Build(string persistentDataPath)
        {
            Application.persistentDataPath = persistentDataPath;

            var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
            mainCamera.AddComponent<Camera>();
            var overlay = new GameObject("Tutorial-overlay");
            overlay.transform.SetParent(mainCamera.transform, false);
            overlay.AddComponent<Renderer>().material = new Material(Shader.Find("Unlit/Transparent"));
            var uiCamera = new GameObject("UICamera").AddComponent<Camera>();

            var contextObject = Inactive("ApplicationContext", null);
            var eventSystem = Inactive("EventSystem", null);
            eventSystem.AddComponent<EventSystem>();
            var gameControllerObject = Inactive("GameController", null);

            var canvasObject = Inactive("Canvas", null);
            var canvas = AddCanvas(canvasObject);
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvasObject.AddComponent<CanvasScaler>();
            canvasObject.AddComponent<BackButtonBehaviour>();
            var mainCanvas = AddCanvas(Inactive("UICanvas", canvasObject.transform));
            var topCanvas = AddCanvas(Inactive("Top", canvasObject.transform));

            var uiManager = canvasObject.AddComponent<UiManager>();
            uiManager.InitScreen = InitScreen;
            uiManager.MainCanvas = mainCanvas;
            uiManager.TopCanvas = topCanvas;
            uiManager.CanvasByPositions = new List<CanvasByPosition>
            {
                new CanvasByPosition { CanvasPosition = CanvasPosition.Main, Canvas = mainCanvas },
                new CanvasByPosition { CanvasPosition = CanvasPosition.Top, Canvas = topCanvas }
            };
            var modalObject = Inactive("ModalText", topCanvas.transform);
            modalObject.AddComponent<RectTransform>();
            uiManager.ModalText = modalObject.AddComponent<ModalText>();
            var modalLabel = Inactive("Text", modalObject.transform);
            uiManager.ModalText.Text = modalLabel.AddComponent<Text>();
            uiManager.ModalText.Text.material = new Material(Graphic.defaultGraphicMaterial); // its own, as it fades
            // A template label: its key's text is "{key}", the key passed to ShowText, which the localization resolves.
            modalLabel.AddComponent<TextLocalization>().localizationId = "TID_modal_text";

            var context = contextObject.AddComponent<ApplicationContext>();
            context.UiManager = uiManager;
            context.UiCanvas = canvas;
            context.UiCamera = uiCamera;
            context.GameController = gameControllerObject.AddComponent<GameController>();
            context.ArenaConfigurationRepository = Resources.Load<ArenaConfigurationRepository>(ArenaConfigurationPath);

            var roots = new[] { contextObject, eventSystem, gameControllerObject, canvasObject };
            foreach (var root in roots) EngineLoop.FillBlankFields(root);
            foreach (var child in new[] { mainCanvas.gameObject, topCanvas.gameObject, modalLabel }) child.SetActive(true);
            foreach (var root in roots) root.SetActive(true);
            return context;
        }

        // Loads the scene again, as a new start: every root object goes, but those kept (a test runner).
        public static ApplicationContext Reload(string persistentDataPath, params GameObject[] keep)
        {
            foreach (var root in EngineLoop.RootObjects)
                if (System.Array.IndexOf(keep, root) < 0) Object.DestroyImmediate(root);
            return Build(persistentDataPath);
        }

        static GameObject Inactive(string name, Transform parent)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        // A canvas over the whole screen (a nested one stretched over its parent).
        static Canvas AddCanvas(GameObject go)
        {
            var canvas = go.AddComponent<Canvas>();
            var rt = (RectTransform)go.transform;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.sizeDelta = Vector2.zero;
            go.AddComponent<GraphicRaycaster>();
            return canvas;
        }
    }
}
