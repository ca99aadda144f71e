/*
 * Builds the level-up stat rows for one unit level. Initialize must set the code and level before
 * Start, which gets the stats use case, hides the two list holders and calls CreateStats.
 * CreateStats loads the unit's portrait prefab and takes its PrimaryElements. It then fetches
 * stats for the current and next level and places one leveling view per element into the slots of
 * UnitLevelUpStatsHolder. ChangeUnitInfo destroys the tracked views and builds them again for the
 * new code or level.
 */
using System;
using System.Collections.Generic;
using Entitas.Unity.VisualDebugging;
using Injection.Components;
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public class StatsContainer : MonoBehaviour
    {
        private const string CharactersPath = "Characters/Portraits/";
        private const int MaxPrimaryAttributes = 4;

        public GameObject UnitStatsItemHolders;
        public GameObject UnitStatsItemListHolders;
        public GameObject UnitLevelUpStatsHolder;

        private string _code;
        private int _level;
        private Domain.UseCase.IGetUnitLevelStatsUseCase _getUnitLevelStats;
        /// <summary>
        /// Views created and owned by this container; DestroyStats removes them before a rebuild.
        /// </summary>
        private readonly List<GameObject> _destroyables = new List<GameObject>();
        /// <summary>
        /// Kept separately so AnimateLevelUpStats can reach each item.
        /// </summary>
        private readonly List<LevelUpStatItem> _levelUpStatItems = new List<LevelUpStatItem>();

        public void Start()
        {
            var component = ApplicationContext.Get().GetApplicationComponent();
            _getUnitLevelStats = component.GetUnitLevelStatsUseCase();
            UnitStatsItemHolders.SetActive(false);
            UnitStatsItemListHolders.SetActive(false);
            CreateStats();
        }

        private void CreateStats()
        {
            var prefab = Resources.Load(CharactersPath + _code, typeof(GameObject)) as GameObject;
            var unitAttributes = prefab.GetComponent<UnitAttributes>();
            var unit = _getUnitLevelStats.GetUnitLevelStats(_code, _level).Value;
            var unitNextLevel = GetNextLevelUnitOrDefault(unit);

            CreateLevelUpStats(unitAttributes.PrimaryElements, CreateLevelUpStat(unit, unitNextLevel));
        }

        private Catalogue.UnitLevelStatDefinition GetNextLevelUnitOrDefault(Catalogue.UnitLevelStatDefinition currentUnit)
        {
            // ValueOrDefault receives the current unit as the fallback, so when level + 1 has no
            // stats, both levels carry the same values.
            return _getUnitLevelStats.GetUnitLevelStats(currentUnit.Code, currentUnit.Level + 1)
                .ValueOrDefault(currentUnit);
        }

        private void CreateLevelUpStats(List<PrimaryStatElement> elements,
            Func<PrimaryStatElement, GameObject> statCreator)
        {
            // The row count is capped by four, by the number of slots in the holder and by the
            // element count: 5 elements and 3 slots give 3 rows.
            var amountOfElements = GetElementsAmount(MaxPrimaryAttributes, UnitLevelUpStatsHolder, elements);
            CreateStatElements(statCreator, elements, amountOfElements,
                childPosition => UnitLevelUpStatsHolder.transform.GetChild(childPosition).GetChild(0));
        }
        private int GetElementsAmount<T>(int max, GameObject holder, List<T> elements)
        {
            return Math.Min(Math.Min(max, holder.transform.childCount), elements.Count);
        }

        private Func<PrimaryStatElement, GameObject> CreateLevelUpStat(Catalogue.UnitLevelStatDefinition unit,
            Catalogue.UnitLevelStatDefinition unitNextLevel)
        {
            return element =>
            {
                // Upgradeable is always true here, so diff overrides compare against the next
                // level.
                element.Initialize(unit, unitNextLevel, true);
                var item = element.CreateLeveling();
                _levelUpStatItems.Add(item);
                return item.gameObject;
            };
        }

        private void CreateStatElements<T>(Func<T, GameObject> statViewCreator, List<T> elements, int amount,
            Func<int, Transform> statHolderFinder) where T : UnitStatElement
        {
            for (var index = 0; index < amount; index++)
            {
                var element = elements[index];
                // The element is cloned so Initialize writes to the copy rather than to the
                // prefab's component; the copy is destroyed once its view exists.
                var newElement = Instantiate(element);
                GameObject statView = statViewCreator.Invoke(newElement);
                newElement.gameObject.DestroyGameObject();

                Transform statHolder = statHolderFinder.Invoke(index);
                if (statView != null)
                {
                    _destroyables.Add(statView);
                    statView.transform.SetParent(statHolder, false);
                }

                // The slot's parent is shown only when a view was made; slots beyond the row count
                // are left unchanged.
                statHolder.gameObject.transform.parent.gameObject.SetActive(statView != null);
            }
        }

        public void Initialize(UnitStatInfo statsInfo)
        {
            SetStatsInfo(statsInfo);
        }

        private void SetStatsInfo(UnitStatInfo statsInfo)
        {
            _code = statsInfo.Code;
            _level = statsInfo.Level;
        }

        public void ChangeUnitInfo(UnitStatInfo statsInfo)
        {
            SetStatsInfo(statsInfo);
            DestroyStats();
            CreateStats();
        }

        private void DestroyStats()
        {
            _destroyables.ForEach(destroyable => destroyable.DestroyGameObject());
            _levelUpStatItems.ForEach(item => item.gameObject.DestroyGameObject());
            _destroyables.Clear();
            _levelUpStatItems.Clear();
        }

        public void AnimateLevelUpStats()
        {
            _levelUpStatItems.ForEach(item => item.AnimateLevelUpStats());
        }
    }
}
