using UnityEngine;
using UnityEngine.UI;

namespace Ui.Utils
{
    /// <summary>
    /// Helpers for scrolling UI content.
    /// </summary>
    public static class UnityUIUtils
    {
        /// <summary>
        /// The local position the content must take so that the target sits at the top of the
        /// scroll view, moved by the given offsets. Only the vertical position changes.
        /// </summary>
        public static Vector2 GetScrollTargetVertical(ScrollRect scrollRect, RectTransform content, RectTransform target,
            int offsetX, int offsetY)
        {
            Vector2 contentInView = scrollRect.transform.InverseTransformPoint(content.position);
            Vector2 targetInView = scrollRect.transform.InverseTransformPoint(target.position);
            return new Vector2(content.localPosition.x + offsetX, contentInView.y - targetInView.y + offsetY);
        }
    }
}
