/*
 * Holds one unit level's stats as an attribute group that also keeps separate lists of weapons and
 * effects. Adding a weapon or an effect registers it as a child of the group and also appends it
 * to its own list. Index-based lookups therefore follow the order in which items were added.
 */
using System;
using System.Collections.Generic;
using Garvotor.Catalogue;

namespace Catalogue {
	public class UnitLevelStatDefinition : AttributeGroup {
	
	    public readonly String Code;
        public readonly int Level;

		private readonly List<Effect> _effects = new List<Effect>();
		private readonly List<Weapon> _weapons = new List<Weapon>();
	
	    public UnitLevelStatDefinition(string code, int level) {
	        Code = code;
            Level = level;
	    }

		public void AddWeapon(Weapon weapon) {
			AddChild(weapon);
			_weapons.Add(weapon);
		}

		/// <summary>
		/// Returns the live list, so changes made by a caller skip AddChild.
		/// </summary>
		public List<Weapon> GetWeapons() {
			return _weapons;
		}

		/// <summary>
		/// The index must be in range or the List indexer throws ArgumentOutOfRangeException; index
		/// 0 is the first weapon added.
		/// </summary>
		public T FindWeaponAttribute<T>(int weaponIndex) where T : IAttribute {
			return _weapons [weaponIndex].FindAttribute<T> ();
		}

		public T FindEffectAttribute<T>(int effectIndex) where T : IAttribute {
			return _effects [effectIndex].FindAttribute<T>();
		}

		public void AddEffect(Effect effect) {
			AddChild(effect);
			_effects.Add(effect);
		}

		public List<Effect> GetEffects() {
			return _effects;
		}		
	}
}
