/*
 * Builds a unit level stats response from a flat character stats record by creating the attribute
 * responses that would otherwise come from data. Map starts from an empty response holding the
 * code and level. It adds one weapon, which carries the damage plus fixed range, timing,
 * target-count and travel-time attributes. It then adds one effect that carries the power-up uses
 * as charges. The attribute names and value keys written here must match those registered in
 * AttributeMapper for UnitLevelStatsResponseMapper to map them.
 */
using Domain.Mapper;
using System.Collections.Generic;
using Garvotor.Catalogue.Data;

namespace Catalogue.Data {
	public class CharacterStatsResponseToUnitLevelStatsResponseMapper : IMapper<CharacterStatsDefinitionResponse, UnitLevelStatsResponse> {
	
		public CharacterStatsResponseToUnitLevelStatsResponseMapper() {
		}

		public UnitLevelStatsResponse Map (CharacterStatsDefinitionResponse input) {
			// The top-level attributes list stays empty; all stats are placed on the single weapon
			// and the single effect.
			UnitLevelStatsResponse response = createUnitLevelStatsResponse(input.code, input.level);
			AddDamage (response, input.damage);
			AddPowerUpUses (response, input.powerUpUses);
			return response;
		}

		private UnitLevelStatsResponse createUnitLevelStatsResponse (string code, int level) {
			return new UnitLevelStatsResponse {
				code = code,
				level = level,
				attributes = new List<AttributeResponse>(),
				weapons = new List<WeaponResponse>(),
				effects = new List<EffectResponse>()
			};
		}

		private void AddDamage (UnitLevelStatsResponse response, int damage) {
			WeaponResponse weaponResponse = new WeaponResponse ();
			weaponResponse.code = "weapon";
			weaponResponse.attributes = new List<AttributeResponse> ();
			// Only DAMAGE varies by input, for example damage 120 becomes "120". The other weapon
			// attributes are fixed strings and are the same for every character.
			weaponResponse.attributes.Add (CreateAttributeResponse ("DAMAGE", CreateKeyValuePair("value", damage + "")));
			weaponResponse.attributes.Add (CreateAttributeResponse ("RANGE", CreateKeyValuePair("value", "500.0")));
			// ATTACK_TIMING is the only attribute with two entries, cooldown and windup, instead
			// of a single value entry.
			weaponResponse.attributes.Add (CreateAttributeResponse ("ATTACK_TIMING", CreateKeyValuePair("cooldown", "0.5"), CreateKeyValuePair("windup", "1")));
			weaponResponse.attributes.Add (CreateAttributeResponse ("AFFECTED_TARGETS", CreateKeyValuePair("value", "1")));
			weaponResponse.attributes.Add (CreateAttributeResponse ("PROJECTILE_TRAVEL_TIME", CreateKeyValuePair("value", "0.25")));
			response.weapons.Add (weaponResponse);
		}

		private void AddPowerUpUses (UnitLevelStatsResponse response, int powerUpUses) {
			EffectResponse effectResponse = new EffectResponse ();
			effectResponse.code = "effect";
			effectResponse.attributes = new List<AttributeResponse> ();
			// For example, powerUpUses 3 yields a CHARGES attribute whose value is "3".
			effectResponse.attributes.Add (CreateAttributeResponse ("CHARGES", CreateKeyValuePair("value", powerUpUses + "")));
			response.effects.Add (effectResponse);
		}
		
		private KeyValuePair<string,string> CreateKeyValuePair(string key, string value) {
			return new KeyValuePair<string,string> (key, value);
		}
		
		/// <summary>
		/// Each pair becomes one entry in the values dictionary; two pairs with the same key would
		/// make Dictionary.Add throw ArgumentException.
		/// </summary>
		private AttributeResponse CreateAttributeResponse(string attributeName, params KeyValuePair<string,string>[] attributeElements) {
			AttributeResponse attributeResponse = new AttributeResponse ();
			attributeResponse.name = attributeName;
			attributeResponse.values = new Dictionary<string,string> ();
			foreach (KeyValuePair<string,string> pair in attributeElements) {
				attributeResponse.values.Add (pair.Key, pair.Value);
			}
			return attributeResponse;
		}
	}
}
