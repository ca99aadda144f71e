/*
 * Shows an offer of extra questions for a coin price and passes the player's choice on. In Start
 * it builds its presenter from application-wide services, attaches itself as the view and wires
 * the accept and reject buttons to the presenter. It then asks the presenter to fill in the price
 * and the question count. The presenter calls back into SetCoinCost, SetExtraQuestions and Close.
 */
using Assets.Scripts.Ui.Screens.Base;
using Injection.Components;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Screens.ExtraQuestions
{
    public class ExtraQuestionsPopUp : BaseUIScreen<ExtraQuestionsPopUp>, IExtraQuestionsPopUpView
    {
        [SerializeField] private Text _coinCostText;
        [SerializeField] private Text _extraQuestions;
        [SerializeField] private Button _acceptButton;
        [SerializeField] private Button _rejectButton;
        private ExtraQuestionsPresenter _presenter;

        public void Start()
        {
            base.Start();

            IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            Contexts contexts = applicationComponent.GetContexts();
            _presenter = new ExtraQuestionsPresenter(contexts, applicationComponent.GetAmplitudeEventLogger(), applicationComponent.GetPlayerRepository());
            _presenter.AttachView(this);
            _acceptButton.onClick.AddListener(_presenter.OnAcceptButtonClicked);
            _rejectButton.onClick.AddListener(_presenter.OnRejectButtonClicked);

            // Runs after AttachView so the presenter has a view to fill when it calls SetCoinCost
            // and SetExtraQuestions.
            _presenter.OnViewStarted();
        }

        public void SetCoinCost(int coins)
        {
            _coinCostText.text = coins.ToString();
        }

        public void SetExtraQuestions(int extraQuestions)
        {
            // The count goes before a fixed Spanish label, so 3 is shown as "3 Nuevas preguntas".
            _extraQuestions.text = $"{extraQuestions} Nuevas preguntas";
        }

        public void Close()
        {
            CloseUI();
        }
    }
}
