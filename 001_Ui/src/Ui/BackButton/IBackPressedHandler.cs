/*
 * GetOrder returns an int such as a BackButtonOrders value, and OnBackPressed returns a bool.
 */
namespace Ui.BackButton
{
    using UnityEngine;

    public interface IBackPressedHandler
    {
        int GetOrder();
        bool OnBackPressed();
    }
}
