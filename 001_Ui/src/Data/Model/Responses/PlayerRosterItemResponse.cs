/*
 * Serializable roster card; a null inUse keeps it out of the mapped deck.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class PlayerRosterItemResponse
    {
        public string code;
        public int level;
        public InUseRosterItemResponse inUse;
    }
}
