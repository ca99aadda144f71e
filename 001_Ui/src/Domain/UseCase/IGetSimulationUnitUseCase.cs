/*
 * Returns the simulation unit for a card code and level.
 */
using Domain.Model;

namespace Domain.UseCase
{
    public interface IGetSimulationUnitUseCase
    {
        ISimulationUnit GetUnit(string code, int level);
    }
}
