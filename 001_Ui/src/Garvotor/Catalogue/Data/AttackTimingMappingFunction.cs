/*
 * Maps an ATTACK_TIMING response to an AttackTiming attribute. Unlike most mappers, it reads two
 * entries, "windup" and "cooldown", and converts each with fint.CreateFromString.
 */
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class AttackTimingMappingFunction : IAttributeMappingFunction
    {
        private const string Cooldown = "cooldown";
        private const string Windup = "windup";

        public string GetAttributeName()
        {
            return "ATTACK_TIMING";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var windup = fint.CreateFromString(input.values[Windup]);
            var cooldown = fint.CreateFromString(input.values[Cooldown]);
            
            // Arguments go windup first to match the constructor, even though the constants
            // declare cooldown first.
            return new AttackTiming(windup, cooldown);
        }
    }
}
