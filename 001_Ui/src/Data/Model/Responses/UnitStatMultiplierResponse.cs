/*
 * Serializable pair of float multipliers for damage and health.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class UnitStatMultiplierResponse
    {
        public float damageMultiplier;
        public float healthMultiplier;
    }
}
