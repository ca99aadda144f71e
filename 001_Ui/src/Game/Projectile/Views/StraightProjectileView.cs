/*
 * Unity view for a projectile that flies in a straight line. Each Interpolate call turns it to
 * face the target horizontally and then moves it along the line. The hit members report an
 * optional effect and sound, report that it does not persist after a hit, and provide an empty
 * OnHit hook for subclasses.
 */
using UnityEngine;
using Game.Projectile;
using Sound;

namespace Game.Projectile.Views
{
    public class StraightProjectileView : MonoBehaviour, IProjectileView
    {
        public GameObject HitEffect;

        public SoundsId HitSound;

        public virtual bool IsPersistedAfterHit()
        {
            return false;
        }

        public virtual void OnHit()
        {
        }

        public bool HasHitEffect()
        {
            return HitEffect != null;
        }

        /// <summary>
        /// Reads HitEffect without a null check, so callers check HasHitEffect first.
        /// </summary>
        public string GetHitEffectName()
        {
            return HitEffect.name;
        }

        public SoundsId GetHitSound()
        {
            return HitSound;
        }

        public virtual Vector3 Interpolate(float percentage, Vector3 origin, Vector3 target)
        {
            PointToTarget(target);
            return InterpolatePosition(percentage, origin, target);
        }

        void PointToTarget(Vector3 target)
        {
            var targetPosition = target - transform.position;
            // Zeroing y limits the rotation to a turn about the vertical axis.
            targetPosition.y = 0f;
            var targetRotation = Quaternion.LookRotation(targetPosition);
            transform.rotation = targetRotation;
        }

        Vector3 InterpolatePosition(float percentage, Vector3 origin, Vector3 target)
        {
            var position = Vector3.Lerp(origin, target, percentage);
            transform.position = position;
            return position;
        }
    }
}
