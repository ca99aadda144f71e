/*
 * Projectile view contract: how a hit is handled, its hit effect and sound, and position
 * interpolated between origin and target by percentage.
 */
using Sound;
using UnityEngine;

namespace Game.Projectile
{
    public interface IProjectileView
    {
        bool IsPersistedAfterHit();
        void OnHit();
        bool HasHitEffect();
        string GetHitEffectName();
        SoundsId GetHitSound();
        Vector3 Interpolate(float percentage, Vector3 origin, Vector3 target);
    }
}
