/*
 * Pop-up screen that explains a power-up stat. LevelUpStatItem opens it as
 * ExplanationPowerUpContainerPopUp and passes in the PowerUpsStatElement. SetData turns that
 * element into a localized title, a description and an instance of its detail prefab.
 */
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
 using UnityEngine.UI;
using Utils.Subscriber;
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public class PowerUpDetailScreen : BaseUIScreen<IPowerUpDetailScreen>, IPowerUpDetailScreen,
        IDataSettableUIScreen<PowerUpsStatElement>, BaseViewContract
    {
        [SerializeField] private Text _title = null;
        [SerializeField] private Text _description = null;
        [SerializeField] private Button _acceptButton = null;
        [SerializeField] private Transform _container = null;

        private void Start()
        {
            base.Start();
            // Accept returns to the unit stats screen and closes this pop-up.
            _acceptButton.onClick.AddListener(GoToStatScreen);
        }

        private void GoToStatScreen()
        {
            UiManager.ShowScreen("UnitStatsScreen", true);
            UiManager.CloseScreen("ExplanationPowerUpContainerPopUp");
        }

        public void SetData(PowerUpsStatElement powerUpElement)
        {
            var localization = ApplicationContext.Get().GetApplicationComponent().GetLocalizationManager();
            this._title.text = localization.GetText(powerUpElement.PowerUpDetailTitle);
            this._description.text = localization.GetText(powerUpElement.PowerUpDetailDescription);
            // Each SetData call instantiates a new copy of the prefab under _container.
            GameObject powerUp = UnityEngine.Object.Instantiate(powerUpElement.PowerUpDetailPrefab);
            powerUp.transform.SetParent(this._container);
        }

        IRxHttpResolution BaseViewContract.GetUiResolution()
        {
            return GetUiResolution();
        }
    }
}
