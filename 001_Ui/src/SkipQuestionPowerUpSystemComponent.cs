using Entitas;
using Game.PowerUp.SkipQuestion;

/// <summary>
/// Generated because SkipQuestionPowerUpSystem carries [Game]; nothing uses it.
/// </summary>
[Game]
public sealed class SkipQuestionPowerUpSystemComponent : IComponent
{
    public SkipQuestionPowerUpSystem value;
}
