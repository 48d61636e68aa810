using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace cyberio
{
    /// <summary>
    /// In-app purchases through the platform store (Unity IAP): registers the products the shop sells, gives
    /// their store prices, starts purchases and hands a completed purchase to the game's server for
    /// verification (Shop.VerifyWithServerInAppProduct), which decides whether it is given.
    /// </summary>
    public class ShopPurchaseManager : IStoreListener
    {
        private static readonly string[] consumableProducts =
        {
            "cyberio_bundle_1", "cyberio_bundle_1_0", "cyberio_credits_1_0", "cyberio_bundle_2",
            "cyberio_bundle_3_0", "cyberio_bundle_3", "cyberio_bundle_4_0", "cyberio_bundle_4",
            "cyberio_credits_1", "cyberio_credits_2", "cyberio_credits_3", "cyberio_credits_4",
            "cyberio_credits_5", "cyberio_credits_6",
            "sm_int_entry_fee", "sm_int_7_day_pass", "sm_int_30_day_pass"
        };

        private static readonly string[] nonConsumableProducts = { "cyberio_vip" };

        private IStoreController storeController;

        public ShopPurchaseManager()
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance();
            foreach (string id in consumableProducts)
            {
                builder.AddProduct(id, ProductType.Consumable);
            }
            foreach (string id in nonConsumableProducts)
            {
                builder.AddProduct(id, ProductType.NonConsumable);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        /// <summary>
        /// Product id → the store's localized price, for the products the store sells; empty while the store
        /// is not connected.
        /// </summary>
        public Dictionary<string, string> GetShopPrices()
        {
            Dictionary<string, string> prices = new Dictionary<string, string>();
            if (storeController != null)
            {
                foreach (Product product in storeController.products.all)
                {
                    prices[product.definition.id] = product.metadata.localizedPriceString;
                }
            }
            return prices;
        }

        public void PurchaseInAppProduct(string id)
        {
            if (storeController == null)
            {
                Debug.Log("Purchase of " + id + " not started: the store is not connected");
                return;
            }
            storeController.InitiatePurchase(id);
        }

        public void OnInitialized(IStoreController controller)
        {
            storeController = controller;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("Store initialisation failed: " + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            Product product = e.purchasedProduct;
            Shop.VerifyWithServerInAppProduct(product, product.transactionID);
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
        }
    }
}
