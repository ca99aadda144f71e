/*
 * Returns the world configuration for the current level, and leaves the whole lookup to the
 * repository's GetByCurrentLevel.
 */
using Configuration.Levels;
using Domain.Repository;

namespace Domain.UseCase
{
    public class GetCurrentWorldUseCase : IGetCurrentWorldUseCase
    {
        private readonly IWorldConfigurationRepository _worldConfigurationRepository;

        public GetCurrentWorldUseCase(IWorldConfigurationRepository worldConfigurationRepository)
        {
            _worldConfigurationRepository = worldConfigurationRepository;
        }

        public WorldConfiguration Get()
        {
            return _worldConfigurationRepository.GetByCurrentLevel();
        }
    }
}
