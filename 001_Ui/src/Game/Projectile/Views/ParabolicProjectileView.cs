/*
 * Adds an arc on top of the straight path, with height -4·MaxHeight·(p−0.5)²+MaxHeight. The height
 * is zero at both ends and MaxHeight midway; with MaxHeight 5, p=0.25 gives 3.75.
 */
using UnityEngine;

namespace Game.Projectile.Views
{
    public class ParabolicProjectileView : StraightProjectileView
    {
        public float MaxHeight = 5f;

        public override Vector3 Interpolate(float percentage, Vector3 origin, Vector3 target)
        {
            Vector3 newPos = base.Interpolate(percentage, origin, target);

            var a = (-4 * MaxHeight);
            var bign = a * (percentage - .5f) * (percentage - .5f) + MaxHeight;

            transform.position = newPos + (Vector3.up * bign);
            return transform.position;
        }
    }
}
