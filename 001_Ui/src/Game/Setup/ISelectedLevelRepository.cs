/*
 * Stores the selected level and the previous level, with a separate call to initialise the
 * previous one.
 */
namespace Game.Setup
{
	public interface ISelectedLevelRepository
	{
		void SetLevel(int level);

		int GetLevel();

		void SetPreviousLevel(int previousLevel);

		int GetPreviousLevel();

        void InitializePreviousLevel();
	}
}
