/*
 * Captures an in-app purchase's transaction id, product id and payload, and rejects null or empty
 * input for any of them with ArgumentException.
 */
using System;
using System.Collections.Generic;

namespace Domain.Model.Shop
{
    public class IapPurchase
    {
        public readonly string TransactionId;
        public readonly string ProductId;
        public readonly string Payload;

        public IapPurchase(string transactionId, string productId, string receipt)
        {
            if (string.IsNullOrEmpty(transactionId))
                throw new ArgumentException("transactionId");

            if (string.IsNullOrEmpty(productId))
                throw new ArgumentException("productId");

            if (string.IsNullOrEmpty(receipt))
                throw new ArgumentException("payload");

            TransactionId = transactionId;
            ProductId = productId;

            // On Android the receipt is decoded with MiniJson into a dictionary and only its
            // Payload entry is kept, so a missing Payload key throws KeyNotFoundException. On
            // other platforms the raw receipt string becomes Payload.
            var payloadParsed = receipt;
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                var receiptDictionary = (Dictionary<string, object>)MiniJson.JsonDecode(receipt);
                payloadParsed = (string)receiptDictionary["Payload"];
            }

            Payload = payloadParsed;
        }
    }
}
