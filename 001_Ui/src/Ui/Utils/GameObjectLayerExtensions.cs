using UnityEngine;

namespace Ui.Utils
{
    public static class GameObjectLayerExtensions
    {
        /// <summary>
        /// Puts the object on the layer, and with recursive its whole tree too.
        /// </summary>
        public static void SetLayer(this GameObject gameObject, int layer, bool recursive)
        {
            gameObject.layer = layer;
            if (!recursive) return;
            foreach (Transform child in gameObject.transform)
            {
                child.gameObject.SetLayer(layer, true);
            }
        }
    }
}
