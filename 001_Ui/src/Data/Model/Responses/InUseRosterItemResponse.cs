/*
 * Serializable flag and slot position; PlayerRosterMapper uses position only when the flag is
 * true.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class InUseRosterItemResponse
    {
        public bool inUse;
        public int position;
    }
}
