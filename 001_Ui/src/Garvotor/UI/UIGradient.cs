using UnityEngine;

namespace Garvotor.UI
{
    /// <summary>
    /// Colours a UI graphic with a gradient from one colour to another.
    /// </summary>
    public class UIGradient : MonoBehaviour
    {
        public Color Color1 = Color.white;
        public Color Color2 = Color.white;
    }
}
