/*
 * Carries everything UnlockCardDetailPopUp.SetData reads; all values are set once in the
 * constructor and exposed through getters.
 */
using System;
using System.Collections.Generic;
using Game.PowerUp;

namespace Ui.Screens.Main
{
    public class UnlockCardDetailData
    {
        private readonly string _cardCode;
        private readonly string _levelConfigurationPowerUpToUnlockCode;
        private readonly int _attackDamage;
        private readonly List<string> _categories;
        private readonly Action _okCallback;

        /// <summary>
        /// The pop-up needs a non-empty category list and uses its first entry for the power-up
        /// background. It calls okCallback on accept without a null check. The list is kept by
        /// reference, not copied.
        /// </summary>
        public UnlockCardDetailData(string cardCode, string levelConfigurationPowerUpToUnlockCode, int attackDamage, List<string> categories, Action okCallback)
        {
            _cardCode = cardCode;
            _levelConfigurationPowerUpToUnlockCode = levelConfigurationPowerUpToUnlockCode;
            _attackDamage = attackDamage;
            _categories = categories;
            _okCallback = okCallback;
        }
        
        public string GetCardCode()
        {
            return _cardCode;
        }

        public string GetLevelConfigurationPowerUpToUnlockCode()
        {
            return _levelConfigurationPowerUpToUnlockCode;
        }

        public int GetAttackDamage()
        {
            return _attackDamage;
        }

        public Action GetOkCallback()
        {
            return _okCallback;
        }

        public List<string> GetCategories()
        {
            return _categories;
        }
    }
}
