/*
 * View contract for a dome: exposes its missile path origin, life bar transform and game object,
 * and drives health state and animations.
 */
using UnityEngine;

namespace Game.Dome
{
    public interface IDomeView
    {
        Vector3 GetMissilePathOrigin();
        void SetHealthState(int state);
        void UpdateDomeAnimation(float deltaTime);
        void ExecuteCrownDefeatAnimation();
        void ExecuteCameraShakeAnimation();
        Transform GetLifeBarTransform();
        GameObject GetGameObject();
        void ShakeDome();
    }
}
