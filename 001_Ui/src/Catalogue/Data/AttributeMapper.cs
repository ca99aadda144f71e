/*
 * Turns a raw attribute response into a typed attribute by looking up a mapping function under the
 * attribute's name. The constructor builds the name-to-function table once and registers each
 * function under the name it reports. A second function for the same name makes construction throw
 * rather than replace the first. Map then sends each response to the function registered for its
 * name. An unknown name throws, so every attribute name that arrives in data needs a function
 * registered here.
 */
using System;
using System.Collections.Generic;
using Domain.Mapper;
using Garvotor.Catalogue;
using Garvotor.Catalogue.Data;

namespace Catalogue.Data {
	public class AttributeMapper : IMapper<AttributeResponse, IAttribute> {

		private const String UnknownAttributeNameError = "Mapping function for attribute '{0}' not found";
		private const String DuplicatedMappingFunctionError = "Mapping function for attribute '{0}' already exists";

		/// <summary>
		/// Keys are the exact strings returned by GetAttributeName, compared by the default
		/// ordinal, case-sensitive string comparer.
		/// </summary>
		private readonly Dictionary<string, IAttributeMappingFunction> _mappingFunctions;

		public AttributeMapper() {
			_mappingFunctions = new Dictionary<string, IAttributeMappingFunction>();
			// Order of registration does not affect lookup, but adding a function whose name is
			// already taken throws InvalidOperationException out of the constructor.
			AddAttributeMappingFunction (new DamageMappingFunction ());
			AddAttributeMappingFunction (new HealthMappingFunction ());
			AddAttributeMappingFunction (new VelocityMappingFunction ());
			AddAttributeMappingFunction (new SpawnUnitMappingFunction ());
			AddAttributeMappingFunction (new TransportMappingFunction ());
			AddAttributeMappingFunction (new QuantityMappingFunction ());
			AddAttributeMappingFunction (new RangeMappingFunction ());
			AddAttributeMappingFunction (new TargetMappingFunction ());
			AddAttributeMappingFunction (new TargetPriorityMappingFunction ());
			AddAttributeMappingFunction (new AttackTimingMappingFunction ());
			AddAttributeMappingFunction (new AffectedTargetsMappingFunction ());
			AddAttributeMappingFunction (new ProjectileTravelTimeMappingFunction ());
			AddAttributeMappingFunction (new DurationMappingFunction ());
			AddAttributeMappingFunction (new VelocityMultiplierMappingFunction ());
			AddAttributeMappingFunction (new DamageMultiplierMappingFunction ());
			AddAttributeMappingFunction (new RadiusMappingFunction ());
			AddAttributeMappingFunction (new OnDeathMappingFunction ());
			AddAttributeMappingFunction (new OnAttackMappingFunction ());
			AddAttributeMappingFunction (new ChargesMappingFunction ());
			AddAttributeMappingFunction (new PeriodMappingFunction ());
			AddAttributeMappingFunction (new PlacementMappingFunction ());
            AddAttributeMappingFunction (new SpawnOffsetMappingFunction ());
			AddAttributeMappingFunction (new SoundIdMappingFunction ());
			AddAttributeMappingFunction (new VisualEffectIdMappingFunction ());
			AddAttributeMappingFunction (new AnimationFlagMappingFunction ());
			AddAttributeMappingFunction (new AnimationTriggerMappingFunction ());
			AddAttributeMappingFunction (new CategoriesMappingFunction ());
			AddAttributeMappingFunction (new BombPowerUpMappingFunction ());
			AddAttributeMappingFunction (new ExtraTimePowerUpMappingFunction ());
			AddAttributeMappingFunction (new SkipQuestionPowerUpMappingFunction ());
			AddAttributeMappingFunction (new SecondChancePowerUpMappingFunction ());
			AddAttributeMappingFunction (new WeaknessMappingFunction ());
		}

		/// <summary>
		/// The name is read once per function and used both for the duplicate check and as the key.
		/// </summary>
		private void AddAttributeMappingFunction (IAttributeMappingFunction function) {
			string attributeName = function.GetAttributeName();
			if (_mappingFunctions.ContainsKey (attributeName)) {
				throw new InvalidOperationException(String.Format (DuplicatedMappingFunctionError, attributeName));
			}
			_mappingFunctions [attributeName] = function;
		}

		public IAttribute Map (AttributeResponse attribute) {
			if (attribute == null) {
				// A null response is rejected with ArgumentException, whose message is just the
				// parameter name.
				throw new ArgumentException ("attribute");
			}
			IAttributeMappingFunction attributeMappingFunction;
			string name = attribute.name;
			// A response whose name is null makes TryGetValue throw ArgumentNullException before
			// the unknown-name check below is reached.
			bool attributeMappingFunctionFound = _mappingFunctions.TryGetValue (name, out attributeMappingFunction);
			// For example, a response named "TARGET_PRIORITY" reaches
			// TargetPriorityMappingFunction, while "target_priority" differs in case, finds no
			// entry and throws here.
			if (!attributeMappingFunctionFound || attributeMappingFunction == null) {
				throw new InvalidOperationException (String.Format (UnknownAttributeNameError, name));
			}
			return attributeMappingFunction.Map (attribute);
		}
	}
}
