namespace Mission.Domain
{
    /// <summary>
    /// How far a mission is: Progress out of Objective.
    /// </summary>
    public class MissionProgress
    {
        public readonly int Progress;
        public readonly int Objective;

        public MissionProgress(int progress, int objective)
        {
            Progress = progress;
            Objective = objective;
        }

        public bool IsCompleted()
        {
            return Progress >= Objective;
        }
    }
}
