/*
 * Holds boost definitions in a dictionary keyed by code, filled once at construction from the
 * catalogue asset.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils;

namespace Boost
{
    /// <summary>
    /// Boost definitions by code, loaded from the resource Boosts/BoostCatalogue; Store adds or
    /// replaces one.
    /// </summary>
    public class ScriptableObjectBoostDefinitionRepository : IBoostDefinitionRepository
    {
        private const string CataloguePath = "Boosts/BoostCatalogue";

        private readonly Dictionary<string, BoostDefinition> _definitions = new Dictionary<string, BoostDefinition>();

        public ScriptableObjectBoostDefinitionRepository()
        {
            var catalogue = Resources.Load<BoostCatalogue>(CataloguePath);
            // A missing asset or a null array leaves the repository empty instead of throwing, so
            // Get returns None for every code.
            if (catalogue == null || catalogue.Boosts == null) return;
            foreach (var definition in catalogue.Boosts)
            {
                // Duplicate codes in the catalogue do not throw: the later entry replaces the
                // earlier one.
                Store(definition);
            }
        }

        public Maybe<BoostDefinition> Get(string code)
        {
            return _definitions.Get(code);
        }

        public void Store(BoostDefinition boostDefinition)
        {
            _definitions[boostDefinition.GetCode()] = boostDefinition;
        }
    }
}
