using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Purchasing;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    static string[] spiritPurchaseIds = new string[] { "sbr_spirits_tier_1", "sbr_spirits_tier_2", "sbr_spirits_tier_3", "sbr_spirits_tier_4", "sbr_spirits_tier_5"};
    static int[] spiritPurchaseValues = new int[] { 16000, 36000, 100000, 240000, 500000};
    static string removeAdsId = "sbr_remove_ads";
    static bool initializingDone = false;
    static bool adsRemoved = false;

    static bool purchasingInputLockOn = false;
    public static bool PurchasingInputLockOn { get { return purchasingInputLockOn; } }

    public static bool AdsRemoved { get { return adsRemoved; } }
    public static bool InitializingDone { get { return initializingDone; } }

    static Action<bool> to;

    public static void ToggleInput(bool value)
    {
        EventSystemInputManager.ToggleInput(value);
        purchasingInputLockOn = !value;
    }

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        for (int i = 0; i < spiritPurchaseIds.Length; ++i)
        {
            builder.AddProduct(spiritPurchaseIds[i], ProductType.Consumable);
        }
        
        builder.AddProduct(removeAdsId, ProductType.NonConsumable);
        
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instances (that implement IStoreListener).
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyRemoveAds()
    {
        BuyProductID(removeAdsId);
    }

    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                
                ToggleInput(false);

                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                ToggleInput(true);

                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            ToggleInput(true);

            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer || 
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");
            ToggleInput(false);

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                
                if(!result)
                    ToggleInput(true);
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        initializingDone = true;
    }

    public static string GetPriceForProduct(string productId)
    {
        if (!initializingDone) return null;

        for (int i=0; i < m_StoreController.products.all.Length; ++i)
        {
            Product product = m_StoreController.products.all[i];
            if (product.definition.id == productId)
            {
                return product.metadata.localizedPriceString;
            }
        }

        return null;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        bool itemPurchased = false;
        for (int i = 0; i < spiritPurchaseIds.Length; ++i)
        {
            if (String.Equals(args.purchasedProduct.definition.id, spiritPurchaseIds[i], StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                // The consumable item has been successfully purchased, add the tier's value to the player's money.
                GameObject.FindGameObjectWithTag("Money Text").GetComponent<MoneyText>().UpdateText(InfiniteDataManager.AddMoney(spiritPurchaseValues[i]));

                IAPFeedbackSpiritCreator.SpawnSpiritsFromCurrentCreator();

                itemPurchased = true;

                break;
            }
        }
        if (String.Equals(args.purchasedProduct.definition.id, removeAdsId, StringComparison.Ordinal))
        {
            itemPurchased = true;
            InfiniteDataManager.RemoveAdsBought();
            adsRemoved = true;
        }
        
        if (!itemPurchased)
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        else
        {
            InfiniteAnalyticsManager.RegisterGameTimeEvent(args.purchasedProduct.definition.id);
        }

        ToggleInput(true);

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        ToggleInput(true);
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public void BuyItem(PurchaseableItem item)
    {
        BuyProductID(item.itemId);
    }
}
