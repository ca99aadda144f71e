/*
 * Serializable shop product with ids, contained items, currency type, price amount and category.
 */
using System;
using System.Collections.Generic;

namespace Data.Model.Responses
{
    [Serializable]
    public class ProductResponse
    {
        public string id;
        public string code;
        public List<ItemResponse> itemResponses;
        public string currencyType;
        public int amount;
        public string productCategory;
    }
}
