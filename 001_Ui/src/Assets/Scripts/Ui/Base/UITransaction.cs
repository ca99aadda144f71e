/*
 * Entitas component that carries one UI request, pairing an action type with a screen tag and,
 * when supplied, the UiScreen it concerns.
 */
using Entitas;

namespace Assets.Scripts.Ui.Base
{
    public class UITransaction : IComponent
    {
        public UiScreen _uiScreen;
        public UITransactionType _action;
        public string _tag;

        public UITransaction()
        {
        }

        public UITransaction(UiScreen screen, UITransactionType add, string screenTag)
        {
            _uiScreen = screen;
            _action = add;
            _tag = screenTag;
        }

        /// <summary>
        /// Sets only the action and tag, leaving _uiScreen null, so readers of this form must work
        /// from the tag alone.
        /// </summary>
        public UITransaction(UITransactionType transactionType, string screenTag)
        {
            _action = transactionType;
            _tag = screenTag;
        }
    }
}
