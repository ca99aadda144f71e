/*
 * Serializable pair of int durations for the splash screens, held as public fields so Unity can
 * store them.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Ui.Screens.Splash
{
    [Serializable]
    public struct SplashDuration
    {
        public int GarvotorSplashDuration;
        public int AppliactionSplashMinimumDuration;
    }
}
