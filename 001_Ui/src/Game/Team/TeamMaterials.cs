namespace Game.Team
{
    /// <summary>
    /// The materials that mark a unit's team; held by TeamMaterialsComponent.
    /// </summary>
    public class TeamMaterials
    {
    }
}
