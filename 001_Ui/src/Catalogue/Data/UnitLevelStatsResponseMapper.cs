/*
 * Converts a unit level stats response into a UnitLevelStatDefinition, sending every raw attribute
 * through the injected attribute mapper. Map creates the definition from the code and level and
 * first adds its top-level attributes. It then builds each weapon and each effect with their own
 * attributes and attaches them to the definition. A null list at any level is skipped. Any
 * exception from the attribute mapper passes straight out and aborts the whole conversion.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Assets.Scripts.Utils;
using Domain.Mapper;
using Garvotor.Catalogue;
using Garvotor.Catalogue.Data;

namespace Catalogue.Data {
	public class UnitLevelStatsResponseMapper : IMapper<UnitLevelStatsResponse, UnitLevelStatDefinition> {

		private readonly IMapper<AttributeResponse, IAttribute> _attributeMapper;

		public UnitLevelStatsResponseMapper(IMapper<AttributeResponse, IAttribute> attributeMapper) {
			_attributeMapper = attributeMapper;
		}

		public UnitLevelStatDefinition Map(UnitLevelStatsResponse input) {
			var unitLevelStatDefinition = new UnitLevelStatDefinition(input.code, input.level);
			AddAttributesTo(unitLevelStatDefinition, input.attributes);
			CreateAllWeapons (unitLevelStatDefinition, input.weapons);
			CreateAllEffects (unitLevelStatDefinition, input.effects);
			return unitLevelStatDefinition;
		}

		private void CreateAllWeapons(UnitLevelStatDefinition unit, List<WeaponResponse> weaponResponses) {
			// Weapons are attached through unit.AddWeapon, which also registers each one as a
			// child of the definition.
			CreateAndAddResponses(weaponResponses, CreateWeapon, unit.AddWeapon);
		}

		private Weapon CreateWeapon(WeaponResponse weaponResponse) {
			var weapon = new Weapon(weaponResponse.code);
			AddAttributesTo(weapon, weaponResponse.attributes);
			return weapon;
		}
		
		private void CreateAllEffects(UnitLevelStatDefinition unit, List<EffectResponse> effectResponses) {
			CreateAndAddResponses(effectResponses, CreateEffect, unit.AddEffect);
		}
		
		private Effect CreateEffect(EffectResponse effectResponse) {
			var effect = new Effect(effectResponse.code);
			AddAttributesTo(effect, effectResponse.attributes);
			return effect;
		}
		
		/// <summary>
		/// Used for the definition itself as well as for each weapon and effect, because all three
		/// are attribute groups.
		/// </summary>
		private void AddAttributesTo (IAttributeGroup attributeGroup, List<AttributeResponse> attributeResponses) {
			CreateAndAddResponses(attributeResponses, _attributeMapper.Map, attributeGroup.AddAttribute);
		}
		
		/// <summary>
		/// Each input element is mapped and then handed to addAction. A null list is treated like
		/// an empty one and adds nothing.
		/// </summary>
		private void CreateAndAddResponses<TResponse, TResult>(List<TResponse> input, Func<TResponse,TResult> mappingFunction, Action<TResult> addAction) {
			if (input != null) {
				input.Select (mappingFunction).ForEach (addAction);
			}			
		}
	}
}
