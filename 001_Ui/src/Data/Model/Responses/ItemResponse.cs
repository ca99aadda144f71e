/*
 * Serializable item with code, amount, type text and a serialized item string.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class ItemResponse
    {
        public string code;
        public int amount;
        public string itemType;
        public string serializedItem;
    }
}
