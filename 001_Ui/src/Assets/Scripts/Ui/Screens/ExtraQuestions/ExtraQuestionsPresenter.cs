/*
 * Drives the extra-questions popup from an Entitas group of game entities that carry
 * ExtraQuestions. When the view starts, it reads the offer from the group's first entity and shows
 * its coin cost and question count. Accepting raises an input, logs a purchase with the player's
 * level and the coins spent, then closes the view. Rejecting raises the reject input and closes
 * the view without logging. The group is live, so every read sees the entities present at that
 * moment.
 */
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Base;
using Entitas;
using Extensions;
using Game.Question;

namespace Assets.Scripts.Ui.Screens.ExtraQuestions
{
    public class ExtraQuestionsPresenter : BasePresenter<IExtraQuestionsPopUpView>
    {
        private readonly InputContext _inputContext;
        private readonly IGroup<GameEntity> _extraQuestionsGroup;
        private readonly IEventLogger _eventLogger;
        private readonly IPlayerRepository _playerRepository;

        public ExtraQuestionsPresenter(Contexts contexts, IEventLogger eventLogger, IPlayerRepository playerRepository)
        {
            _eventLogger = eventLogger;
            _inputContext = contexts.input;
            _playerRepository = playerRepository;
            // Kept as a live group and not as a snapshot, so the accept path can read the offer
            // again after the input is raised.
            _extraQuestionsGroup = contexts.game.GetGroup(GameMatcher.ExtraQuestions);
        }

        public void OnViewStarted()
        {
            // With no offer entity the view is left as it is, and no price or count is set.
            if (_extraQuestionsGroup.count <= 0)
                return;

            var extraQuestions = GetExtraQuestions();
            GetView().SetCoinCost(extraQuestions.CoinCost);
            GetView().SetExtraQuestions(extraQuestions.ExtraQuestions);
        }

        public void OnAcceptButtonClicked()
        {
            // The accept input is raised before logging; the log then reads the offer entity
            // again, and logs nothing when there is none.
            _inputContext.AcceptExtraQuestions();
            LogBuyExtraQuestions();
            GetView().Close();
        }

        private void LogBuyExtraQuestions()
        {
            if (_extraQuestionsGroup.count <= 0)
                return;

            var extraQuestions = GetExtraQuestions();
            IDictionary<string, object> data = new Dictionary<string, object>();
            data.Add(UserPropertyName.Level.ToString(), _playerRepository.Get().GetCurrentLevel());
            // The logged coin figure is the offer's CoinCost as read at logging time.
            data.Add(UserPropertyName.CoinsSpent.ToString(), extraQuestions.CoinCost);
            _eventLogger.LogEventWithData(EventName.BuyExtraQuestions, data);
        }

        public void OnRejectButtonClicked()
        {
            _inputContext.RejectExtraQuestions();
            GetView().Close();
        }

        private ExtraQuestionsComponent GetExtraQuestions()
        {
            // Only the first entity is read, so callers check that the count is above zero before
            // calling; index 0 of an empty array throws.
            GameEntity entity = _extraQuestionsGroup.GetEntities()[0];
            return entity.extraQuestions;
        }
    }
}
