/*
 * Carries the data of one purchase: product id, quantity, price, and an optional receipt with its
 * signature. Instances are built only through With and cannot be changed from outside afterwards.
 */
namespace Garvotor.Analytics.Data
{
    public class RevenueProperties
    {
        private RevenueProperties(string productId, int quantity, double price, string receipt, string receiptSignature)
        {
            ProductId = productId;
            Quantity = quantity;
            Price = price;
            Receipt = receipt;
            ReceiptSignature = receiptSignature;
        }

        public string ProductId { get; private set; }

        public int Quantity { get; private set; }

        public double Price { get; private set; }

        public string Receipt { get; private set; }

        public string ReceiptSignature { get; private set; }

        /// <summary>
        /// Price defaults to 0.0, and both receipt fields default to empty strings.
        /// </summary>
        public static RevenueProperties With(string productId, int quantity, double price = 0.0, string receipt = "",
            string receiptSignature = "")
        {
            return new RevenueProperties(productId, quantity, price, receipt, receiptSignature);
        }
    }
}
