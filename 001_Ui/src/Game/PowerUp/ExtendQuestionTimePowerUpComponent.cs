/*
 * Flag component marking a game entity as the extend-question-time power-up.
 */
using Entitas;

namespace Game.PowerUp
{
    [Game]
    public class ExtendQuestionTimePowerUpComponent : IComponent
    {}
}
