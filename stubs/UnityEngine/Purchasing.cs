// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that answers unpaid; MiniJson as Unity IAP ships it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IPurchasingModule { }
    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return instance; }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id) { this.id = id; }
        public string id { get; private set; }
    }

    public class ProductMetadata
    {
        internal ProductMetadata(string priceString, string currencyCode, decimal price) { localizedPriceString = priceString; isoCurrencyCode = currencyCode; localizedPrice = price; }
        public string localizedPriceString { get; private set; }
        public string isoCurrencyCode { get; private set; }
        public decimal localizedPrice { get; private set; }
    }

    public class Product
    {
        /// <summary>
        /// availableToPurchase is always true in this stub. In Unity IAP the store sets it for each
        /// product.
        /// </summary>
        internal Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; availableToPurchase = true; }
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; internal set; }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        readonly Product[] products;
        internal ProductCollection(Product[] products) { this.products = products; }
        public Product[] all { get { return products; } }
        public Product WithID(string id) { return products.FirstOrDefault(p => p.definition.id == id); }
    }

    public class ConfigurationBuilder
    {
        readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
        /// <summary>
        /// The modules are ignored, and each call returns a new, empty builder. Unity IAP uses the
        /// module to choose the store.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
        /// <summary>
        /// The product type is dropped, so a ProductDefinition here has only an id. Unity IAP's
        /// ProductDefinition also carries the type and a store-specific id.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!definitions.Any(d => d.id == id)) definitions.Add(new ProductDefinition(id));
            return this;
        }
        internal List<ProductDefinition> Definitions { get { return definitions; } }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
        public Product purchasedProduct { get; private set; }
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void ConfirmPendingPurchase(Product product);
    }
    public interface IExtensionProvider { }

    public abstract class UnityPurchasing
    {
        // As the store does, answers on a later frame: OnInitialized with the configured products.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new FakeStore(listener, builder.Definitions);
            EngineLoop.Post(() =>
            {
                if (store.products.all.Length == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                else listener.OnInitialized(store, store);
            });
        }
    }

    // The store: no payment is taken, so a purchase is declined, unless a test set NextPurchaseSucceeds.
    public sealed class FakeStore : IStoreController, IExtensionProvider
    {
        public static bool NextPurchaseSucceeds { get; set; }
        public static readonly List<string> ConfirmedTransactions = new List<string>();
        static int transactions;
        readonly IStoreListener listener;
        Product purchasing;

        internal FakeStore(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            // Prices are plain: 0.99 USD for the first configured product, 1.98 for the second, and so on.
            products = new ProductCollection(definitions.Select((d, i) =>
            {
                var price = 0.99m * (i + 1);
                return new Product(d, new ProductMetadata("$" + price.ToString("0.00", CultureInfo.InvariantCulture), "USD", price));
            }).ToArray());
        }

        internal static void Reset() { NextPurchaseSucceeds = false; ConfirmedTransactions.Clear(); }

        public ProductCollection products { get; private set; }
        public void InitiatePurchase(Product product)
        {
            if (product == null || !products.all.Contains(product)) { EngineLoop.Post(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable)); return; }
            if (purchasing != null) { EngineLoop.Post(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending)); return; }
            bool succeeds = NextPurchaseSucceeds;
            NextPurchaseSucceeds = false;
            purchasing = product;
            EngineLoop.Post(() =>
            {
                purchasing = null;
                if (!succeeds) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
                var id = "fake-" + (++transactions).ToString(CultureInfo.InvariantCulture);
                product.transactionID = id;
                product.receipt = new JObject { { "Store", "FakeStore" }, { "TransactionID", id }, { "Payload", product.definition.id + ":" + id } }.ToString(Newtonsoft.Json.Formatting.None);
                if (listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete) ConfirmPendingPurchase(product);
            });
        }
        public void ConfirmPendingPurchase(Product product)
        {
            if (product != null && product.transactionID != null && !ConfirmedTransactions.Contains(product.transactionID))
                ConfirmedTransactions.Add(product.transactionID);
        }
    }
}

// Unity IAP's MiniJson: a JSON object becomes a Dictionary<string, object>, an array a List<object>.
public static class MiniJson
{
    public static object JsonDecode(string json)
    {
        try { return Decode(JToken.Parse(json)); } catch (Newtonsoft.Json.JsonException) { return null; }
    }
    static object Decode(JToken t)
    {
        var o = t as JObject;
        if (o != null) return o.Properties().ToDictionary(p => p.Name, p => Decode(p.Value));
        var a = t as JArray;
        if (a != null) return a.Select(Decode).ToList();
        var v = (JValue)t;
        // JToken.Parse reads ISO-date-like strings as dates by default, so such strings come back
        // here as DateTime. Unity IAP's MiniJson leaves them as strings.
        return v.Type == JTokenType.Integer ? System.Convert.ToInt64(v.Value) : v.Type == JTokenType.Float ? System.Convert.ToDouble(v.Value) : v.Value;
    }
}
