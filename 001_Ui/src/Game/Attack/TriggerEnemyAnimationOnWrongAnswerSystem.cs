/*
 * Plays a reaction animation on every enemy unit after a wrong or timed-out answer. It collects
 * entities that gain AnswerQuestion. If at least one entity in the batch is Incorrect or TimeUp,
 * it animates every entity in the enemy group (Id, Unit and Enemy). Each enemy gets its own owned
 * entity with an animation trigger: "Special3" when the enemy has at least one weapon and some
 * unit is Ready, otherwise "Special1".
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Assets.Scripts.Utils;
using Entitas;
using Game.Question;
using UnityEngine;
using Collections = Assets.Scripts.Utils.Collections;

namespace Game.Attack
{
    public class TriggerEnemyAnimationOnWrongAnswerSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext _gameContext;
        readonly IGroup<GameEntity> _enemyUnits;
        readonly IGroup<GameEntity> _readyUnits;

        public TriggerEnemyAnimationOnWrongAnswerSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _enemyUnits = _gameContext.GetGroup(Matcher<GameEntity>
                .AllOf(GameMatcher.Id, GameMatcher.Unit, GameMatcher.Enemy));
            _readyUnits = _gameContext.GetGroup(Matcher<GameEntity>
                .AllOf(GameMatcher.Unit, GameMatcher.Ready));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AnswerQuestion, GroupEvent.Added);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAnswerQuestion;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Negating None gives "any incorrect". A batch that holds one TimeUp answer among
            // other answers animates the enemies once, not once per answer, and a batch with no
            // Incorrect or TimeUp result animates nothing.
            if (!entities.None(IsResultIncorrect))
            {
                _enemyUnits.GetEntities().ForEach(AnimateUnit);
            }
        }

        private bool IsResultIncorrect(GameEntity answerEntity)
        {
            QuestionResult result = answerEntity.answerQuestion.Result;
            return result == QuestionResult.Incorrect || result == QuestionResult.TimeUp;
        }

        private void AnimateUnit(GameEntity unitEntity)
        {
            string animation = ShouldShowAttackAnimation(unitEntity) ? "Special3" : "Special1";
            GameEntity animationEntity = _gameContext.CreateEntityWithOwner(unitEntity);
            animationEntity.AddAnimationTrigger(animation);
            animationEntity.isTriggered = true;
            animationEntity.isDestroying = true;
        }

        private bool ShouldShowAttackAnimation(GameEntity unitEntity)
        {
            // The Ready check is global, not per enemy: a single Ready unit of any team lets every
            // armed enemy play "Special3".
            return HasWeapon(unitEntity) && ReadyUnitsExist();
        }

        private bool HasWeapon(GameEntity unitEntity)
        {
            return unitEntity.hasWeapons && unitEntity.weapons.Weapons.Count > 0;
        }

        private bool ReadyUnitsExist()
        {
            return _readyUnits.count > 0;
        }
    }
}
