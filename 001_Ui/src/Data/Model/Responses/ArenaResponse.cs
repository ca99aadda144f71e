/*
 * Serializable arena entry; LoginResponse holds its array only as an Obsolete field.
 */
using System;
using System.Collections.Generic;

namespace Data.Model.Responses
{
    [Serializable]
    public class ArenaResponse
    {
        public int ordinal;
        public string code;
        public int eloRequired;
        public List<string> cardsCodesUnlocked;
    }
}
