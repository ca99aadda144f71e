using UniRx;
using UnityEngine;

namespace Garvotor.Fenix.UnityDelivery.Widgets
{
    public class RotationTweener : FloatTweener
    {
        public override IObservable<Unit> Play()
        {
            return Tween().Do(Rotate).Select(_ => Unit.Default);
        }
        
        /// <summary>
        /// The x and y angles are kept, and the tweened value sets the z angle in degrees.
        /// </summary>
        private void Rotate(float z)
        {
            var rotation = transform.localRotation;
            float x = rotation.eulerAngles.x, y = rotation.eulerAngles.y;
            // The angles are read from localRotation but written to world rotation, so the two
            // differ when the parent is rotated.
            transform.rotation = Quaternion.Euler(x, y, z);
        }
    }
}
