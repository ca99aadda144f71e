/*
 * Maps a SPAWN response to a SpawnUnit attribute from four entries: "code" is kept as text,
 * "quantity" and "level" go through int.Parse, and "offset" goes through fint.CreateFromString.
 */
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class SpawnUnitMappingFunction : IAttributeMappingFunction
    {
        private const string Code = "code";
        private const string Quantity = "quantity";
        private const string Level = "level";
        private const string Offset = "offset";

        public string GetAttributeName()
        {
            return "SPAWN";
        }

        public IAttribute Map(AttributeResponse input)
        {
            // This code names the unit to spawn and is stored in SpawnUnit's own Code field, not
            // in the inherited lookup code.
            var code = input.values[Code];
            var quantity = int.Parse(input.values[Quantity]);
            var level = int.Parse(input.values[Level]);
            var offset = fint.CreateFromString(input.values[Offset]);
            
            return new SpawnUnit(code, quantity, level, offset);
        }
    }
}
