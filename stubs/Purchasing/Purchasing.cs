// Stand-in for Unity IAP (namespace UnityEngine.Purchasing) and the platform billing store behind it.
// The store has a catalogue of the products on sale with their prices; the game registers the products
// it sells (ConfigurationBuilder) and gets those the store has (IStoreController.products).
// The store answers every purchase unpaid: OnPurchaseFailed(product, PaymentDeclined). Only the
// stand-in-only StandInStore.ReportPurchase(...), which a test calls itself, delivers a purchase to the
// game (IStoreListener.ProcessPurchase); whether it is then given is the game server's check.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace UnityEngine.Purchasing {
    public enum ProductType {
        Consumable,
        NonConsumable
    }

    public enum PurchaseProcessingResult {
        Complete
    }

    public enum PurchaseFailureReason {
        ProductUnavailable,
        PaymentDeclined
    }

    public enum InitializationFailureReason {
        NoProductsAvailable
    }

    public class ProductDefinition {
        public string id { get; }

        public ProductDefinition(string id) {
            this.id = id;
        }
    }

    public class ProductMetadata {
        public string localizedPriceString { get; }
        public decimal localizedPrice { get; }
        public string isoCurrencyCode { get; }

        public ProductMetadata(string priceString, decimal price, string currencyCode) {
            localizedPriceString = priceString;
            localizedPrice = price;
            isoCurrencyCode = currencyCode;
        }
    }

    public class Product {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        /// <summary>The store's receipt of the last purchase, null before one.</summary>
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }

        internal Product(ProductDefinition definition, ProductMetadata metadata) {
            this.definition = definition;
            this.metadata = metadata;
        }
    }

    public class ProductCollection {
        private readonly List<Product> products;

        internal ProductCollection(List<Product> products) {
            this.products = products;
        }

        public Product[] all {
            get { return products.ToArray(); }
        }

        /// <summary>The product with that id, null when the store does not sell it.</summary>
        public Product WithID(string id) {
            return products.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs {
        public Product purchasedProduct { get; }

        internal PurchaseEventArgs(Product purchasedProduct) {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IStoreController {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener {
        void OnInitialized(IStoreController controller);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ConfigurationBuilder {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance() {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type) {
            products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing {
        /// <summary>Connects the listener to the store; answers OnInitialized with the registered products the
        /// store sells, or OnInitializeFailed when it sells none of them.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
            StandInStore.Connect(listener, builder);
        }
    }

    /// <summary>The billing store. Stand-in-only members: Catalogue, ReportPurchase.</summary>
    public static class StandInStore {
        /// <summary>Stand-in only: product id → price in USD, the products on sale.</summary>
        public static readonly Dictionary<string, decimal> Catalogue = new Dictionary<string, decimal> {
            { "cyberio_vip", 4.99m },
            { "cyberio_bundle_1", 1.99m },
            { "cyberio_bundle_1_0", 0.99m },
            { "cyberio_credits_1_0", 4.99m },
            { "cyberio_bundle_2", 9.99m },
            { "cyberio_bundle_3_0", 14.99m },
            { "cyberio_bundle_3", 19.99m },
            { "cyberio_bundle_4_0", 29.99m },
            { "cyberio_bundle_4", 39.99m },
            { "cyberio_credits_1", 0.99m },
            { "cyberio_credits_2", 4.99m },
            { "cyberio_credits_3", 9.99m },
            { "cyberio_credits_4", 19.99m },
            { "cyberio_credits_5", 39.99m },
            { "cyberio_credits_6", 59.99m },
            { "sm_int_entry_fee", 0.99m },
            { "sm_int_7_day_pass", 1.99m },
            { "sm_int_30_day_pass", 4.99m }
        };

        private const string Currency = "USD";
        private static IStoreListener listener;
        private static Controller controller;

        private class Controller : IStoreController {
            public ProductCollection products { get; }

            public Controller(ProductCollection products) {
                this.products = products;
            }

            public void InitiatePurchase(string productId) {
                Product product = products.WithID(productId);
                if (product == null) {
                    Debug.Log("[Store stand-in] purchase of " + productId + " failed: product unavailable");
                    listener.OnPurchaseFailed(new Product(new ProductDefinition(productId), null), PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                Debug.Log("[Store stand-in] purchase of " + productId + " not paid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        internal static void Connect(IStoreListener storeListener, ConfigurationBuilder builder) {
            listener = storeListener;
            List<Product> products = new List<Product>();
            foreach (ProductDefinition definition in builder.products) {
                if (Catalogue.TryGetValue(definition.id, out decimal price)) {
                    string priceString = price.ToString("C", CultureInfo.GetCultureInfo("en-US"));
                    products.Add(new Product(definition, new ProductMetadata(priceString, price, Currency)));
                }
            }
            if (products.Count == 0) {
                controller = null;
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            controller = new Controller(new ProductCollection(products));
            listener.OnInitialized(controller);
        }

        /// <summary>Stand-in only: the store reports a completed purchase of that product with that transaction
        /// id to the game's listener (as after a payment). Throws when the game has not connected or the
        /// store does not sell the product.</summary>
        public static void ReportPurchase(string productId, string transactionId) {
            Product product = controller == null ? null : controller.products.WithID(productId);
            if (product == null) {
                throw new InvalidOperationException("The store has no connected listener selling " + productId);
            }
            product.transactionID = transactionId;
            product.receipt = JsonSerializer.Serialize(new Dictionary<string, string> {
                { "Store", "StandInStore" },
                { "TransactionID", transactionId },
                { "Payload", productId }
            });
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }
}
