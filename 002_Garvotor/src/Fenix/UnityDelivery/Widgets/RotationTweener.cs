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
            // The angles are read from and written to localRotation, so they stay relative
            // to the parent.
            transform.localRotation = Quaternion.Euler(x, y, z);
        }
    }
}
