/*
 * Generic base for Unity screen MonoBehaviours. In Start it fetches the UI manager from the
 * application context and builds a UiResolution bound to this screen. It also supplies overridable
 * defaults for the prefab name, sort order and back-button handling.
 */
using Assets.Scripts.Ui.Base;
using Ui.Base;
using Ui.BackButton;
using UnityEngine;
using Utils.Subscriber;

namespace Assets.Scripts.Ui.Screens.Base
{
    public abstract class BaseUIScreen<TViewContract> : MonoBehaviour, IBackPressedHandler
        where TViewContract : BaseViewContract
    {
        protected IUiManager UiManager;
        private UiResolution<TViewContract> _uiResolution;

        protected BaseUIScreen()
        {
        }

        /// <summary>
        /// Unity calls Start before the first frame update, so until then UiManager and the
        /// resolution are null; CloseUI and GetUiResolution depend on it having run.
        /// </summary>
        public void Start()
        {
            UiManager = ApplicationContext.Get().GetApplicationComponent().GetUIManager();
            _uiResolution = new UiResolution<TViewContract>(this, UiManager);
        }

        public virtual string GetScreenPrefabName()
        {
            // Defaults to the runtime class name, e.g. BattleCheatScreen, and CloseUI passes this
            // name to the UI manager.
            return GetType().Name;
        }

        protected void CloseUI()
        {
            UiManager.CloseScreen(GetScreenPrefabName());
        }

        /// <summary>
        /// Default order for all screens is 300 unless a subclass overrides it.
        /// </summary>
        public virtual int GetOrder()
        {
            return 300;
        }

        /// <summary>
        /// Returns false by default, and subclasses override it to react to back presses.
        /// </summary>
        public virtual bool OnBackPressed()
        {
            return false;
        }

        public IRxHttpResolution GetUiResolution()
        {
            return _uiResolution;
        }
    }
}
