using UnityEngine;

namespace Garvotor.Tweening
{
    /// <summary>
    /// Pulses the object's scale between From and To and back, once every 2 × Duration seconds,
    /// while the component is enabled. Disabling it stops the pulse where it is.
    /// </summary>
    public class Tweener : MonoBehaviour
    {
        public Vector3 From = Vector3.one;
        public Vector3 To = new Vector3(1.1f, 1.1f, 1.1f);
        public float Duration = 0.5f;

        private float _time;

        private void Update()
        {
            _time += UnityEngine.Time.deltaTime;
            var t = Mathf.Repeat(_time / Duration, 2f);
            transform.localScale = Vector3.Lerp(From, To, t > 1f ? 2f - t : t);
        }
    }
}
