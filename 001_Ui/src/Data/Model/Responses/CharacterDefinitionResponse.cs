/*
 * Serializable character definition with power-up type and category array.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class CharacterDefinitionResponse
    {
        public string code;
        public string powerUpType;
        public string[] categories;
    }
}
