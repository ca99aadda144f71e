/*
 * Serializable scripted AI event: time text, lane, card code and level.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class ScriptedAiEventResponse
    {
        public string time;
        public int lane;
        public string cardCode;
        public int cardLevel;
    }
}
