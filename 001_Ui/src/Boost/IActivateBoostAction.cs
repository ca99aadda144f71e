/*
 * Activates a boost identified by its string code.
 */
namespace Boost
{
    public interface IActivateBoostAction
    {
        void Execute(string boostCode);
    }
}
