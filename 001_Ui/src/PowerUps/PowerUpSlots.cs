namespace PowerUps
{
    /// <summary>
    /// Power-up buttons count from 1 and unit bases from 0: the unit in base i has the power-up of
    /// button i + 1.
    /// </summary>
    public static class PowerUpSlots
    {
        public static int OfBase(int baseIndex)
        {
            return baseIndex + 1;
        }
    }
}
