/*
 * Serializable scripted AI player with code, health and an ordered event list.
 */
using System;
using System.Collections.Generic;

namespace Data.Model.Responses
{
    [Serializable]
    public class ScriptedAiPlayerResponse
    {
        public string code;
        public int health;
        public List<ScriptedAiEventResponse> events;
    }
}
