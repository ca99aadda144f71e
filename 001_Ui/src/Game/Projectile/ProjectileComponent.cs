/*
 * Flight state of a projectile: ElapsedTime grows toward TravelTime as it travels from From to To.
 */
using Entitas;
using UnityEngine;

namespace Game.Projectile
{
    public sealed class ProjectileComponent : IComponent
    {
        public DeterministicSimulation.fint ElapsedTime;
        public DeterministicSimulation.fint TravelTime;
        public Vector3 From;
        public Vector3 To;
    }
}
