/*
 * Health bar widget contract: sets initial, current and max values, follows a target Transform via
 * UpdatePosition, sets its color by whether it is local, and hides its bars.
 */
using UnityEngine;

namespace Assets.Scripts.Ui.Widgets
{
    public interface IHealthBarView
    {
        void SetValue(int value);
        void SetInitialValue(int value);
        void SetMaxValue(int value);
        void SetTarget(Transform target);
        void UpdatePosition();
        GameObject GetGameObject();
        void SetColor(bool isLocal);
        void HideBars();
    }
}
