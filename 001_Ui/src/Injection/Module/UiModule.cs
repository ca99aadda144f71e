/*
 * Exposes the UI manager and canvas already held by the application context, and creates new
 * highlight views for UI elements and game objects.
 */
using Assets.Scripts.Tutorial;
using Ui.Base;
using UnityEngine;


namespace Injection.Module
{

    public class UiModule
    {

        public UiModule()
        {
        }

        /// <summary>
        /// Returns the context's existing instance rather than creating a new one.
        /// </summary>
        public IUiManager ProvideUiManager(ApplicationContext applicationContext)
        {
            return applicationContext.UiManager;
        }

        public Canvas ProvideCanvas(ApplicationContext applicationContext)
        {
            return applicationContext.UiCanvas;
        }

        public UIHighlightView ProvideUiHightLight()
        {
            return new UIHighlightView();
        }

        public GameObjectHighlightView ProvideGameObjectHightLight()
        {
            return new GameObjectHighlightView();
        }

    }

}
