/*
 * Serializable response carrying the current configuration version as text.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class ConfigurationVersionResponse
    {
        public string currentConfigurationVersion;
    }
}
