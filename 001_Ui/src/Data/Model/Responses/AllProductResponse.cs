/*
 * Serializable product catalogue split into four ProductResponse lists: coins, offers, chests and
 * start packs.
 */
using System;
using System.Collections.Generic;

namespace Data.Model.Responses
{
    [Serializable]
    public class AllProductResponse
    {
        public List<ProductResponse> coinsProducts;
        public List<ProductResponse> offerProducts;
        public List<ProductResponse> chestProducts;
        public List<ProductResponse> startPackProducts;
    }
}
