/*
 * Attack and effect kinds with explicit values 0 to 8; unit spawn, unit death and explosion
 * effects sit alongside weapon-style attacks.
 */
namespace Model
{
    public enum AttackType
    {
        Slash = 0,
        Fire = 1,
        Smash = 2,
        Spark = 3,
        UnitSpawn = 4,
        UnitDeath = 5,
        BombExplosion = 6,
        Notes = 7,
        IceExplosion = 8
    }
}
