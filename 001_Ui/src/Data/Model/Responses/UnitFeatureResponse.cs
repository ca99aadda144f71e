/*
 * Serializable name and value pair, both held as text.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]	
    public class UnitFeatureResponse
    {
        public string name;
        public string value;
    }
}
