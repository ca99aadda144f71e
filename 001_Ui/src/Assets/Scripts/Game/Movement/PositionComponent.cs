/*
 * Game-context component holding an entity's position as a single fint scalar.
 */
using DeterministicSimulation;
using Entitas;

namespace Assets.Scripts.Game.Movement
{
	[Game]
	public sealed class PositionComponent : IComponent
	{
		public fint Value;
	}
}
