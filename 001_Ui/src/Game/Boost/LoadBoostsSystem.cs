/*
 * At initialization, turns each active boost into an automatic power-up entity. It asks the boost
 * service for three effects in turn. For each one present, it creates an entity flagged
 * isOnQuestionReadyEffect and isBoost, plus the matching bomb, extra-time or second-chance
 * power-up flag.
 */
using Entitas;

namespace Game.Boost
{
    public class LoadBoostsSystem : IInitializeSystem
    {
        private readonly global::Boost.GetActiveBoostDomainService _getActiveBoostDomainService;
        private readonly GameContext _gameContext;

        public LoadBoostsSystem(Contexts contexts, global::Boost.GetActiveBoostDomainService getActiveBoostDomainService)
        {
            _getActiveBoostDomainService = getActiveBoostDomainService;
            _gameContext = contexts.game;
        }

        public void Initialize()
        {
            // IfSome runs the callback only when the service returns a value. An inactive boost
            // creates no entity, and each active one creates exactly one entity per Initialize
            // call.
            _getActiveBoostDomainService.Execute(global::Boost.BoostEffect.AutoBomb)
                .IfSome(ActivateAutoBombPowerUp);    
            
            _getActiveBoostDomainService.Execute(global::Boost.BoostEffect.AutoExtraTime)
                .IfSome(ActivateAutoExtraTimePowerUp);
            
            _getActiveBoostDomainService.Execute(global::Boost.BoostEffect.AutoSecondChance)
                .IfSome(ActivateAutoSecondChancePowerUp);
        }

        /// <summary>
        /// Shared base for all three kinds; each caller sets its power-up flag immediately after
        /// creation.
        /// </summary>
        private GameEntity CreateAutoPowerUp()
        {
            GameEntity entity = _gameContext.CreateEntity();
            entity.isOnQuestionReadyEffect = true;
            entity.isBoost = true;

            return entity;
        }
        
        private void ActivateAutoBombPowerUp(global::Boost.ActiveBoost boost)
        {
            CreateAutoPowerUp().isBombPowerUp = true;
        }

        private void ActivateAutoExtraTimePowerUp(global::Boost.ActiveBoost boost)
        {
            CreateAutoPowerUp().isExtendQuestionTimePowerUp = true;
        }
        
        private void ActivateAutoSecondChancePowerUp(global::Boost.ActiveBoost boost)
        {
            CreateAutoPowerUp().isSecondChancePowerUp = true;
        }
    }
}
