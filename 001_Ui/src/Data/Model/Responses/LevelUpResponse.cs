/*
 * Serializable wrapper around a PlayerProgressResponse, whose fields are all marked Obsolete.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class LevelUpResponse
    {
        public PlayerProgressResponse playerProgressResponse;
    }
}
