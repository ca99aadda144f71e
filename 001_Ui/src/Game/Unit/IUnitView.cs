/*
 * View contract through which a unit supplies assets per weapon code, namely projectile, attack
 * effect, animation and sound, along with its damage effect and sound, spawn sound and health bar
 * anchor.
 */
using Sound;
using UnityEngine;

namespace Game.Unit
{
    public interface IUnitView
    {
        /// <summary>
        /// Most Has checks here pair with a Get lookup that takes the same weapon code.
        /// </summary>
        bool HasProjectile(string weaponCode);
        string GetProjectileName(string weaponCode);
        Vector3 GetProjectileOrigin();
        bool HasAttackEffect(string weaponCode);
        string GetAttackEffectName(string weaponCode);

        bool HasAttackAnimation(string weaponCode);
        AnimationClip GetAttackAnimation(string weaponCode);

        SoundsId GetAttackSoundId(string weaponCode);

        string GetDamageEffectName();
        bool HasDamageEffect();

        SoundsId GetDamageSoundId();
        SoundsId GetSpawnSoundId();

        Transform GetHealthBarAnchorTransform();
    }
}
