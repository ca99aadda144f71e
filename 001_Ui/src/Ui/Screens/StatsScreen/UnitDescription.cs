/*
 * Fills a stats-screen panel with a unit's localized name and description, and shows or hides it.
 * Awake must run before SetTitle, because the name lookup uses the localization manager fetched
 * there. SetDescription passes the raw unit code to a template label instead.
 */
using System.Collections.Generic;
using Assets.Scripts.Localization;
using Injection.Components;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.StatsScreen {
    public class UnitDescription : MonoBehaviour {
        [SerializeField] private Text _title;
        [SerializeField] private Text _description;
        /// <summary>
        /// Joined to the unit code to form the name key, so code "x" gives "TID_cham_name_x".
        /// </summary>
        private const string TidChamName = "TID_cham_name_";
        private ILocalizationManager _localizationManager;

        private void Awake() {
            IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _localizationManager = applicationComponent.GetLocalizationManager();
        }

        public void SetTitle(string unitCode) {
            string localizeName = GetUnitName(unitCode);
            var fields = new Dictionary<string, object> {
                {"code", localizeName},
            };
            // The _title object needs a LabelLocalization component, and the localized name fills
            // its "code" field.
            LocalizationHelper.RefreshDynamicLabel(_title.GetComponent<LabelLocalization>(), fields);
        }

        public void SetDescription(string unitCode) {
            var fields = new Dictionary<string, object> {
                {"code", unitCode},
            };
            LocalizationHelper.RefreshTemplateLabel(_description.GetComponent<LabelLocalization>(), fields);
        }

        private string GetUnitName(string unitCode) {
            return _localizationManager.GetText(TidChamName + unitCode);
        }

        public void SetVisible(bool visible) {
            gameObject.SetActive(visible);
        }
    }
}
