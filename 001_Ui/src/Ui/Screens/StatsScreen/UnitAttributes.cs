/*
 * Component on a unit portrait prefab that lists the primary stat elements shown for that unit.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public class UnitAttributes : MonoBehaviour
    {
        public List<PrimaryStatElement> PrimaryElements;
    }
}
