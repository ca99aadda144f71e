/*
 * Base for a unit's top stats. Subclasses build the main widget, and the level-up row reuses the
 * normal texts unless a subclass overrides the level-up variants.
 */
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public abstract class PrimaryStatElement : UnitStatElement
    {
        public string title;
        public Sprite StatImage;
        public Sprite StatIcon;
        public Color Color;

        public abstract GameObject CreatePrimary();

        public virtual LevelUpStatItem CreateLeveling()
        {
            return LevelUpStatItem.Create(this);
        }

        public virtual string GetLevelUpTextValue()
        {
            return GetTextValue();
        }

        public virtual string GetLevelUpTextValueDiff()
        {
            return GetTextValueDiff();
        }

        /// <summary>
        /// Details exist exactly when the element is a power-up; LevelUpStatItem uses this to
        /// decide whether to show its detail button.
        /// </summary>
        public bool HasDetails()
        {
            return IsPowerUp();
        }

        public virtual bool IsPowerUp()
        {
            return false;
        }
    }
}
