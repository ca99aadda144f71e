/*
 * Straight projectile whose particles outlive the hit. It reports that it persists after a hit, so
 * the hit system ages it out instead of destroying it, and OnHit stops the particle system.
 */
using Garvotor.Logger;
using UnityEngine;

namespace Game.Projectile.Views
{
    public class StraightParticleProjectileView : StraightProjectileView
    {
        private ParticleSystem _particleSystem;

        /// <summary>
        /// A missing ParticleSystem is logged as an error, and Start carries on.
        /// </summary>
        private void Start()
        {
            _particleSystem = GetComponent<ParticleSystem>();

            if (_particleSystem == null)
            {
                DLog.Error($"{nameof(StraightParticleProjectileView)} requires a {nameof(ParticleSystem)}!");
            }
        }

        public override bool IsPersistedAfterHit()
        {
            return true;
        }

        public override void OnHit()
        {
            _particleSystem.Stop();
        }
    }
}
