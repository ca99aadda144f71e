/*
 * Power-up kinds in responses: bomb, extra time, skip question and second chance.
 */
namespace Data.Model.Responses
{
    public enum PowerUpType
    {
        Bomb,
        Extra_Time,
        Skip_Question,
        Second_Chance
    }
}
