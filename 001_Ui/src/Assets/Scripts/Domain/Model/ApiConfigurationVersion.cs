/*
 * Wraps a configuration version string and rejects null or empty values at construction, so a
 * constructed instance always holds a non-empty version.
 */
using System;

namespace Assets.Scripts.Domain.Model
{
    public class ApiConfigurationVersion
    {
        private readonly string _currentConfigurationVersion;

        public ApiConfigurationVersion(string currentConfigurationVersion)
        {
            if(string.IsNullOrEmpty(currentConfigurationVersion))
                throw new ArgumentException("currentConfigurationVersion is null");
                
            _currentConfigurationVersion = currentConfigurationVersion;
        }

        public string GetCurrentConfigurationVersion()
        {
            return _currentConfigurationVersion;
        }
    }
}
