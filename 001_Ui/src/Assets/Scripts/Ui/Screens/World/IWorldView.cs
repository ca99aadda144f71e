/*
 * View for one world: SetData fills it from the localization manager, world configuration and
 * definition and the current world ordinal, while SetPlaceholderData fills a placeholder by
 * ordinal. Ordinal, DistanceToCenter, position and tweened scale support layout.
 */
using Assets.Scripts.Localization;
using Configuration.Levels;
using Domain.Model;
using UnityEngine;

namespace Assets.Scripts.Ui.Screens.World
{
    public interface IWorldView
    {
        int Ordinal { get; }
        float DistanceToCenter { get; set; }
        void SetData(ILocalizationManager localizationManager, WorldConfiguration worldConfiguration, WorldDefinition worldDefinition, int currentWorldOrdinal);
        void SetPlaceholderData(ILocalizationManager localizationManager, int ordinal);
        Vector3 GetPosition();
        void SetPosition(float distanceBetweenWorlds);
        void SetScale(float scale, float duration);
    }
}
