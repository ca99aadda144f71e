/*
 * Shows one localized message above its siblings, then lets it drift upward and fade out. The
 * localization key and any caller parameters are merged into one template dictionary, and each
 * call ends the previous animation before starting a new one.
 */
using System.Collections.Generic;
using Assets.Scripts.Localization;
using DG.Tweening;
using Garvotor.Logger;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Base {
    public class ModalText : MonoBehaviour {
        /// <summary>
        /// Entry name that holds the localization key in the template dictionary.
        /// </summary>
        private const string LocalizationTemplateKey = "key";

        public Text Text;

        public void ShowText(string key, Dictionary<string, object> parameters = null) {
            transform.SetAsLastSibling();
            
            var localization = GetLocalizationDictionary(key);
            MergeLocalizationParameters(localization, parameters);
            
            LocalizationHelper.RefreshTemplateLabel(Text.GetComponent<LabelLocalization>(), localization);

            AnimateText();
        }

        private Dictionary<string, object> GetLocalizationDictionary(string key) {
            return new Dictionary<string, object> { { LocalizationTemplateKey, key } };
        }
        
        private void MergeLocalizationParameters(Dictionary<string, object> localization, Dictionary<string, object> parameters) {
            if (parameters == null) {
                return;
            }
            
            foreach(KeyValuePair<string, object> parameter in parameters) {
                AddParamenter(localization, parameter);
            }
        }
        
        private void AddParamenter(Dictionary<string, object> localization, KeyValuePair<string, object> parameter) {
            // Only a parameter named "key" can collide, since the dictionary starts with that one
            // entry and the caller's keys are unique. A clash is logged and that value dropped,
            // with no exception.
            if (localization.ContainsKey(parameter.Key)) {
                DLog.ErrorFormat("Parameter {0} already exists", parameter.Key);
                return;
            }
            
            localization.Add(parameter.Key, parameter.Value);
        }
        
        private void AnimateText() {
            gameObject.SetActive(true);
            // DOComplete jumps any running fade and move to their end, so a repeat call starts
            // from a clean state instead of stacking tweens.
            Text.material.DOComplete();
            Text.transform.DOComplete();
            Text.transform.localPosition = new Vector3(0, 0, 0);
            // Jumps to fully opaque at once, then fades out over 5 seconds while the text rises
            // 100 units over 3 seconds.
            Text.material.DOFade(1, 0f);
            Text.material.DOFade(0, 5f);
            Text.transform.DOLocalMoveY(100, 3f);
        }
    }
}
