/*
 * Records unlocked cards in Unity PlayerPrefs by storing each card code as both key and value. A
 * card counts as unlocked when its key exists and the IsNullOrEmpty check on the code is false.
 */
using Assets.Scripts.Utils;
using Domain.Repository;
using UnityEngine;

namespace Data
{
    public class UnlockCardRepository : IUnlockCardRepository
    {
        public void Add(string cardCode)
        {
            PlayerPrefs.SetString(cardCode, cardCode);
        }

        public bool IsUnlocked(string cardCode)
        {
            string data = PlayerPrefs.GetString(cardCode);
            bool hasKey = PlayerPrefs.HasKey(cardCode);
            return !cardCode.IsNullOrEmpty() && hasKey;
        }
    }
}
