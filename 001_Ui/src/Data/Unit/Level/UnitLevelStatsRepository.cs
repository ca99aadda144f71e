/*
 * Holds the unit level stat definitions handed in through Store and finds one by unit code and
 * level.
 */
using System.Collections.Generic;
using System.Linq;
using Catalogue;
using Domain.Repository;
using Utils;

namespace Data.Unit.Level
{
	public class UnitLevelStatsRepository : IUnitLevelStatsRepository
	{
		private IEnumerable<UnitLevelStatDefinition> _unitLevelStatDefinitions;

		public UnitLevelStatsRepository()
		{
		}

		public void Store (IEnumerable<UnitLevelStatDefinition> unitLevelStatDefinitions)
		{
			// ToList snapshots the input, so later changes to the caller's sequence are not seen.
			_unitLevelStatDefinitions = unitLevelStatDefinitions.ToList ();
		}

		/// <summary>
		/// Returns the first definition whose code matches exactly (an ordinal, case-sensitive
		/// comparison) and whose level is equal. Calling Get before Store throws, because the
		/// source sequence is still null.
		/// </summary>
		public Maybe<UnitLevelStatDefinition> Get (string code, int level)
		{
			return _unitLevelStatDefinitions.Where (delegate(UnitLevelStatDefinition definition) {
				return definition.Code.Equals (code);
			}).FirstOrDefault (delegate(UnitLevelStatDefinition definition) {
				return definition.Level == level;
			}).ToMaybe ();
		}

        public IEnumerable<UnitLevelStatDefinition> GetAll()
        {
            return _unitLevelStatDefinitions;
        }
    }
}
