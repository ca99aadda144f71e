namespace Game.Setup
{
    /// <summary>
    /// The level to play next, and the level the main screen showed last (0 until first initialized).
    /// </summary>
    public class SelectedLevelRepository : ISelectedLevelRepository
    {
        private int _level;
        private int _previousLevel;

        public void SetLevel(int level)
        {
            _level = level;
        }

        public int GetLevel()
        {
            return _level;
        }

        public void SetPreviousLevel(int previousLevel)
        {
            _previousLevel = previousLevel;
        }

        public int GetPreviousLevel()
        {
            return _previousLevel;
        }

        /// <summary>
        /// Only the first time: later, the previous level stays behind until the level change is shown.
        /// </summary>
        public void InitializePreviousLevel()
        {
            if (_previousLevel == 0)
                _previousLevel = _level;
        }
    }
}
