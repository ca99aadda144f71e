/*
 * Maps each Input context component to a fixed integer index. It also holds parallel name and type
 * tables that the context and the matchers read by that index.
 */
using System;
using Entitas;
using DeterministicSimulation;
using Game.Destroy;
using Game.PowerUp;
using Game.PowerUp.SecondChance;
using Game.PowerUp.SkipQuestion;
using Game.Question;
using Game.Tick;

public static class InputComponentsLookup {

    /// <summary>
    /// Each index must equal the position of its entry in componentNames and componentTypes; for
    /// example, DeltaTime = 2 selects "DeltaTime" and DeltaTimeComponent.
    /// </summary>
    public const int AcceptExtraQuestions = 0;
    public const int BombPowerUpUsed = 1;
    public const int DeltaTime = 2;
    public const int Destroying = 3;
    public const int ExtendQuestionTimePowerUpUsed = 4;
    public const int PausedTime = 5;
    public const int PowerUpUsed = 6;
    public const int RejectExtraQuestions = 7;
    public const int SecondChancePowerUpUsed = 8;
    public const int SkipQuestionPowerUpUsed = 9;

    /// <summary>
    /// Must equal the length of both arrays (ten), because the context sizes each entity's
    /// component storage from it.
    /// </summary>
    public const int TotalComponents = 10;

    public static readonly string[] componentNames = {
        "AcceptExtraQuestions",
        "BombPowerUpUsed",
        "DeltaTime",
        "Destroying",
        "ExtendQuestionTimePowerUpUsed",
        "PausedTime",
        "PowerUpUsed",
        "RejectExtraQuestions",
        "SecondChancePowerUpUsed",
        "SkipQuestionPowerUpUsed"
    };

    /// <summary>
    /// Kept in the same order as componentNames, so inserting a component means renumbering every
    /// constant after it.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(Game.Question.AcceptExtraQuestionsComponent),
        typeof(Game.PowerUp.BombPowerUpUsedComponent),
        typeof(Game.Tick.DeltaTimeComponent),
        typeof(Game.Destroy.DestroyingComponent),
        typeof(Game.PowerUp.ExtendQuestionTimePowerUpUsedComponent),
        typeof(Game.Tick.PausedTimeComponent),
        typeof(Game.PowerUp.PowerUpUsedComponent),
        typeof(Game.Question.RejectExtraQuestionsComponent),
        typeof(Game.PowerUp.SecondChance.SecondChancePowerUpUsedComponent),
        typeof(Game.PowerUp.SkipQuestion.SkipQuestionPowerUpUsed)
    };
}
