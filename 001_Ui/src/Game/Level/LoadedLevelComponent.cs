/*
 * Single game-context record of the loaded level: number, boss codes, question count.
 */
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Level
{
    [Game, Unique]
    public sealed class LoadedLevelComponent : IComponent
    {
        public int Number;
        public string[] BossCodes;
        public int AvailableQuestions;
    }
}
