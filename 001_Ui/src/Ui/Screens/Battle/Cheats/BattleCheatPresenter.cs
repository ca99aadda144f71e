/*
 * Presenter behind the battle cheat panel, acting directly on the Entitas game context. Attaching
 * a view hides the panel, and ToggleCheats then flips its visibility. OnWin and OnKillBoss find
 * matching entities and mark them dying, while OnLose replaces the context's question progress.
 */
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Utils;
using Entitas;

namespace Ui.Screens.Battle.Cheats
{
    public class BattleCheatPresenter : BasePresenter<IBattleCheatScreen>
    {
        private readonly Contexts _contexts;
        private bool _cheatsDisplayed;

        public BattleCheatPresenter(Contexts contexts)
        {
            _contexts = contexts;
        }

        /// <summary>
        /// Declared with new, so it hides rather than overrides the base method; the panel is
        /// hidden on attach only when this is called through a BattleCheatPresenter reference.
        /// </summary>
        public new void AttachView(IBattleCheatScreen screen)
        {
            base.AttachView(screen);
            OnViewStarted();
        }

        private void OnViewStarted()
        {
            ShowCheats(false);
        }

        public void ToggleCheats()
        {
            // Starts false, so the first toggle shows the panel, which matches the hidden state
            // set on attach.
            _cheatsDisplayed = !_cheatsDisplayed;
            ShowCheats(_cheatsDisplayed);
        }

        private void ShowCheats(bool show)
        {
            GetView().ShowCheats(show);
        }

        public void OnWin()
        {
            // Matches every entity that has both the Unit and Enemy components, not just the
            // current enemy.
            _contexts.game.GetEntities(Matcher<GameEntity>.AllOf(GameMatcher.Unit, GameMatcher.Enemy))
                .ForEach(KillBoss);
        }

        public void OnLose()
        {
            _contexts.game.ReplaceQuestionProgress(0, 20);
        }

        public void OnKillBoss()
        {
            // Matches only entities carrying the CurrentEnemy component.
            _contexts.game.GetEntities(Matcher<GameEntity>.AllOf(GameMatcher.CurrentEnemy)).ForEach(KillBoss);
        }

        /// <summary>
        /// This only sets the flag, and nothing here removes the entity.
        /// </summary>
        private void KillBoss(GameEntity enemyUnit)
        {
            enemyUnit.isDying = true;
        }
    }
}
