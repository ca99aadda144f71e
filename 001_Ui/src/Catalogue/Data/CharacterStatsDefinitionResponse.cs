/*
 * A serializable flat record of one character level: code, level, damage, power-up uses and coin
 * cost.
 */
using System;

namespace Catalogue.Data {
	[Serializable]
	public class CharacterStatsDefinitionResponse {
	    public string code;
		public int level;
	    public int damage;
	    public int powerUpUses;
	    public int coinsRequired;
	}
}
