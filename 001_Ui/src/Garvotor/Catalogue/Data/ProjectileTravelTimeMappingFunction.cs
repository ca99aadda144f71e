/*
 * Maps a PROJECTILE_TRAVEL_TIME response to a ProjectileTravelTime attribute by applying
 * fint.CreateFromString to "value"; ComponentVisitor stores the result as the entity's attack
 * delay.
 */
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class ProjectileTravelTimeMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "PROJECTILE_TRAVEL_TIME";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = fint.CreateFromString(input.values[ValueName]);
            return new ProjectileTravelTime(value);
        }
    }
}
