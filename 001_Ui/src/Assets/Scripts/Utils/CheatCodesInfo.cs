/*
 * Holds two serializable boolean flags, ShowCorrectAnswer and DisableSplashDelay, as plain data.
 */
using System;

namespace Assets.Scripts.Utils
{
    [Serializable]
    public class CheatCodesInfo
    {
        public bool ShowCorrectAnswer;
        public bool DisableSplashDelay;
    }
}
