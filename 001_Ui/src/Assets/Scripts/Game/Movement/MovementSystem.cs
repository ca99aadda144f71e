/*
 * Moves game entities each time a delta-time entity is added to the input context. Only entities
 * with Walking action and nonzero velocity move, by velocity times delta. Filter accepts every
 * collected input entity, so several deltas collected before one Execute each move the entities
 * once, in list order.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using Entitas;

namespace Assets.Scripts.Game.Movement
{
	public class MovementSystem : ReactiveSystem<InputEntity>
	{
		readonly IGroup<GameEntity> _group;

		public MovementSystem(Contexts contexts) : base(contexts.input)
		{
			_group = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Velocity, GameMatcher.Position, GameMatcher.Action));
		}

		void MoveEntity(fint delta)
		{
			foreach (GameEntity entity in _group.GetEntities())
			{
				if (entity.action.Action == Actions.Walking && entity.velocity.Value != fint.zero)
				{
					// Position and velocity are single fint scalars, so movement is
					// one-dimensional: position 10, velocity 2, delta 0.5 gives 11.
					entity.ReplacePosition(entity.position.Value + (entity.velocity.Value * delta));
				}
			}
		}

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
		{
			return context.CreateCollector(InputMatcher.DeltaTime.Added());
		}

		protected override bool Filter(InputEntity entity)
		{
			return true;
		}

		protected override void Execute(List<InputEntity> entities)
		{
			foreach (InputEntity entity in entities)
			{
				MoveEntity(entity.deltaTime.Value);
			}
		}
	}
}
