namespace Assets.Scripts.Constants
{
    /// <summary>
    /// Where the battle's views are found under Resources.
    /// </summary>
    public static class ResourcePaths
    {
        public const string Characters = "Characters/";
        public const string Projectiles = "Projectiles/";
        public const string KnockOutEffect = "Effects/KnockOut";
        public const string FrozenEffect = "Effects/Frozen";
    }
}
