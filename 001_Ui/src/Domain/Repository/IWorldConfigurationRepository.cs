/*
 * Lists world configurations and returns the one for the current level.
 */
using System.Collections.Generic;
using Configuration.Levels;

namespace Domain.Repository
{
    public interface IWorldConfigurationRepository
    {
        IList<WorldConfiguration> GetAll();

        WorldConfiguration GetByCurrentLevel();
    }
}
