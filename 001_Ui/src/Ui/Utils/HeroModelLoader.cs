using Assets.Scripts.Constants;

namespace Ui.Utils
{
    /// <summary>
    /// Loads heroes from the characters' resources, as the battle does for its units.
    /// </summary>
    public class HeroModelLoader : ModelLoader
    {
        protected override string GetModelPath(string modelName)
        {
            return ResourcePaths.Characters + modelName;
        }
    }
}
