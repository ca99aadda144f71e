/*
 * Serializable pairing of a player code with a position.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class TutorialAiPlayerPositionResponse
    {
        public int position;
        public string playerCode;
    }
}
