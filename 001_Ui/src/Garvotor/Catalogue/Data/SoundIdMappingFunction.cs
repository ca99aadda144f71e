/*
 * Maps a SOUND response to a SoundId attribute; note that the response name differs from the class
 * name. The "value" text is converted into a SoundsId through EnumParser.
 */
using Domain.Mapper;
using Garvotor.Catalogue;
using Sound;

namespace Garvotor.Catalogue.Data
{
    public class SoundIdMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        public string GetAttributeName()
        {
            return "SOUND";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = input.values[ValueName];
            var soundId = EnumParser<SoundsId>.EnumParseIgnoreCase(value);
            return new SoundId(soundId);
        }
    }
}
