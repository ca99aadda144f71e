/*
 * Serializable pair of a category button view and its Unity Button, so both can be assigned
 * together in the Unity inspector.
 */
namespace Ui.Screens.Battle.TopBar
{
    using System;
    using UnityEngine.UI;

    [Serializable]
    public struct CategoryToken
    {
        public Ui.Widgets.CategoryButtonView View;
        public Button Button;
    }
}
