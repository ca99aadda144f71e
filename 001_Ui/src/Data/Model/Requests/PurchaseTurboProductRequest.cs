/*
 * Serializable request body carrying a single product code to purchase.
 */
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class PurchaseTurboProductRequest
    {
        public string productCode;
    }
}
