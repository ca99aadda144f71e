/*
 * Serializable user preferences: switches for music, sound and notifications, the chosen Language,
 * and float volumes for sound and music.
 */
using Domain.Model;
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class UserPreferencesResponse
    {
        public bool IsMusicActive;

        public bool IsNotificationsActive;

        public bool IsSoundActive;

        public Language LanguageSelected;

        public float SoundVolume;

        public float MusicVolume;
    }
}
