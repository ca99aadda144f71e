/*
 * Serializable request with payload, social id and social provider text.
 */
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class SocialLinkRequest
    {
        public string payload;
        public string socialId;
        public string socialProvider;
    }
}
