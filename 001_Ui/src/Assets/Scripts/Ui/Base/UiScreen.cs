/*
 * Wraps one instantiated screen GameObject together with the tag it was created under. Both
 * factories instantiate a copy: one loads the prefab from Resources by name, the other clones a
 * prefab it is given. Dispose destroys that instance, and GetLoadedGameObject exposes it.
 */
using Ui.Base;
using UnityEngine;

namespace Assets.Scripts.Ui.Base
{
    public class UiScreen : System.IDisposable
    {
        private const string ScreensPath = "UI/Screens/";

        private readonly GameObject _gameObject;
        private UiManager _uiManager;

        /// <summary>
        /// Private, so instances come only from the two factories, each of which instantiates
        /// before wrapping.
        /// </summary>
        private UiScreen(GameObject instance, string name)
        {
            _gameObject = instance;
            Tag = name;
        }

        public string Tag { get; private set; }

        public static UiScreen CreateWithGameObject(string name)
        {
            // Loads from Resources at the "UI/Screens/" prefix plus the name, e.g. "Shop" resolves
            // to "UI/Screens/Shop".
            var gameObject = Object.Instantiate(Resources.Load(ScreensPath + name, typeof(GameObject))) as GameObject;
            
            return new UiScreen(gameObject, name);
        }
        public static UiScreen CreateWithGameObject(GameObject prefab, string name)
        {
            var gameObject = Object.Instantiate(prefab);
            
            return new UiScreen(gameObject, name);
        }


        /// <summary>
        /// Object.Destroy is deferred by Unity until the end of the current frame.
        /// </summary>
        public void Dispose()
        {
            Object.Destroy(_gameObject);
        }

        public GameObject GetLoadedGameObject()
        {
            return _gameObject;
        }
    }
}
