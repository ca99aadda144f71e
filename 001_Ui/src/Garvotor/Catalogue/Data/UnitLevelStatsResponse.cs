/*
 * Raw stats for one unit level: code, level, top-level attributes, weapons and effects; the mapper
 * skips any of these lists that is null.
 */
using System.Collections.Generic;

namespace Garvotor.Catalogue.Data {
	public class UnitLevelStatsResponse {
		
		public string code;
		public int level;
		public List<AttributeResponse> attributes;
		public List<WeaponResponse> weapons;
		public List<EffectResponse> effects;
	}
}
