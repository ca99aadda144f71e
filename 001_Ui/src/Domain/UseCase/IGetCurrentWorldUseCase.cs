/*
 * Returns the WorldConfiguration for the current world.
 */
using Configuration.Levels;

namespace Domain.UseCase
{
    public interface IGetCurrentWorldUseCase
    {
        WorldConfiguration Get();
    }
}
