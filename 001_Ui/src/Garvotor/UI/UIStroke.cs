using UnityEngine;

namespace Garvotor.UI
{
    /// <summary>
    /// Outlines a UI graphic in the effect colour.
    /// </summary>
    public class UIStroke : MonoBehaviour
    {
        public Color EffectColor = Color.black;
    }
}
