/*
 * Handles Google Play in-app billing on one object that persists across scenes. It subscribes to
 * GoogleIABManager events and queries the owned full-upgrade and gold products at start and after
 * each successful purchase. Owned gold purchases are consumed, and gold is credited to GM only
 * when a consume succeeds. Under any other merchant the object destroys its GameObject when
 * enabled and never subscribes.
 */
using UnityEngine;
using System.Collections.Generic;

public class IAP_GooglePlay : MonoBehaviour
{
    /// <summary>
    /// When true, inventory results lead to consuming purchases, including the full upgrade,
    /// instead of unlocking, so the normally non-consumed upgrade can be bought again.
    /// </summary>
    public bool debugRemoveFullUpgrade = false;
    private void Awake() {
        SubscribeEvents();
        // Keeps the object across scene loads so billing callbacks still find their handlers.
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start () {
        Debug.Log("IAP Google play starting up");
        CheckInventory();
    }

    private void OnEnable()
    {
        // Runs after Awake, but SubscribeEvents checks the same merchant condition, so a destroyed
        // instance has left no handlers on the static events.
        if (GM.GetMerchant() != GM.Merchants.GooglePlay)
        {
            Destroy(gameObject);
        }
    }

    public void CheckInventory()
    {
        Debug.Log("Checking Inventory");

        // Results arrive asynchronously through On_queryInventorySucceeded or
        // On_queryInventoryFailed.
        string[] allProducts = new string[] {
            Utils.GetIABItemName(Utils.IABItems.FULLUPGRADE),
            Utils.GetIABItemName(Utils.IABItems.BUYGOLD1K),
            Utils.GetIABItemName(Utils.IABItems.BUYGOLD5K),
            Utils.GetIABItemName(Utils.IABItems.BUYGOLD10K),
            Utils.GetIABItemName(Utils.IABItems.BUYGOLD25K)
        };
        GoogleIAB.queryInventory(allProducts);
    }

    private void On_queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // With an empty list nothing happens. CheckConsumables gets the whole list, not p: owning
        // the full upgrade plus a 5K pack unlocks once for the upgrade and requests one 5K consume
        // for the pack entry.
        foreach (GooglePurchase p in purchases)
        {
            if (debugRemoveFullUpgrade)
            {
                CheckConsumables(purchases);
            }
            else if (p.productId == Utils.GetIABItemName(Utils.IABItems.FULLUPGRADE))
            {
                // Outside debug mode the full upgrade is never consumed; the demo check means a
                // repeated inventory result does not unlock again once GM no longer reports demo.
                if (GM.IsDemo())
                {
                    GM.IAP_UnlockFullVersion();
                }
            }
            else
            {
                CheckConsumables(purchases);
            }
        }
    }

    /// <summary>
    /// Scans from the first purchase, requests consumption of the first gold product found (or the
    /// full upgrade in debug mode), then returns, so one call consumes at most one purchase.
    /// </summary>
    void CheckConsumables(List<GooglePurchase> purchases)
    {
        foreach (GooglePurchase p in purchases)
        {
            if (p.productId == Utils.GetIABItemName(Utils.IABItems.BUYGOLD1K))
            {
                GoogleIAB.consumeProduct(p.productId);
                return;
            }
            else if (p.productId == Utils.GetIABItemName(Utils.IABItems.BUYGOLD5K))
            {
                GoogleIAB.consumeProduct(p.productId);
                return;
            }
            else if (p.productId == Utils.GetIABItemName(Utils.IABItems.BUYGOLD10K))
            {
                GoogleIAB.consumeProduct(p.productId);
                return;
            }
            else if (p.productId == Utils.GetIABItemName(Utils.IABItems.BUYGOLD25K))
            {
                GoogleIAB.consumeProduct(p.productId);
                return;
            }
            else if (debugRemoveFullUpgrade)
            {
                if (p.productId == Utils.GetIABItemName(Utils.IABItems.FULLUPGRADE))
                {
                    GoogleIAB.consumeProduct(p.productId);
                    Debug.Log("Consuming product " + Utils.GetIABItemName(Utils.IABItems.FULLUPGRADE));
                    return;
                }
            }
        }
    }

    void On_purchaseSucceeded(GooglePurchase purchase)
    {
        // Gold is not credited here; re-querying routes the new purchase through CheckConsumables,
        // and credit follows on consume success.
        CheckInventory();
    }

    void On_consumePurchaseSucceeded(GooglePurchase purchase)
    {
        // Gold is granted only here, so a purchase whose consume failed stays owned and is picked
        // up by a later inventory check, such as the one in Start.
        if (purchase.productId == Utils.GetIABItemName(Utils.IABItems.BUYGOLD1K))
        {
            GM.IAP_BuyGold1k();
        }
        else if (purchase.productId == Utils.GetIABItemName(Utils.IABItems.BUYGOLD5K))
        {
            GM.IAP_BuyGold5k();
        }
        else if (purchase.productId == Utils.GetIABItemName(Utils.IABItems.BUYGOLD10K))
        {
            GM.IAP_BuyGold10k();
        }
        else if (purchase.productId == Utils.GetIABItemName(Utils.IABItems.BUYGOLD25K))
        {
            GM.IAP_BuyGold25k();
        }
        else if (debugRemoveFullUpgrade)
        {
            if (purchase.productId == Utils.GetIABItemName(Utils.IABItems.FULLUPGRADE))
            {
                Debug.Log("Successfully consumed product " + Utils.GetIABItemName(Utils.IABItems.FULLUPGRADE));
            }
        }
    }

    void On_billingSupported()
    {
        Debug.Log("*********** billingSupportedEvent");
    }

    void On_billingNotSupported(string error)
    {
        Debug.Log("************** billingNotSupportedEvent: " + error);
    }

    void On_queryInventoryFailed(string error)
    {
        Debug.Log("************ queryInventoryFailedEvent: " + error);
    }

    void On_purchaseCompleteAwaitingVerification(string purchaseData, string signature)
    {
        Debug.Log("***************** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }

    void On_consumePurchaseFailed(string error)
    {
        Debug.Log("**************** consumePurchaseFailedEvent: " + error);
    }

    void On_purchaseFailed(string error)
    {
        Debug.Log("************ purchaseFailedEvent: " + error);
    }

    private void OnDisable()
    {
        // Awake is the only place that subscribes, so an instance that is disabled and then
        // re-enabled stays detached from billing events.
        UnsubscribeEvents();
    }

    void OnDestroy()
    {
        // Unsubscribing again after OnDisable is harmless, since removing an absent handler from a
        // C# event does nothing.
        UnsubscribeEvents();
    }

    private void SubscribeEvents()
    {
        if (GM.GetMerchant() != GM.Merchants.GooglePlay) return;

        GoogleIABManager.billingNotSupportedEvent += On_billingNotSupported;
        GoogleIABManager.billingSupportedEvent += On_billingSupported;
        GoogleIABManager.consumePurchaseFailedEvent += On_consumePurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent += On_consumePurchaseSucceeded;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += On_purchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseFailedEvent += On_purchaseFailed;
        GoogleIABManager.purchaseSucceededEvent += On_purchaseSucceeded;
        GoogleIABManager.queryInventoryFailedEvent += On_queryInventoryFailed;
        GoogleIABManager.queryInventorySucceededEvent += On_queryInventorySucceeded;
    }

    private void UnsubscribeEvents()
    {
        if (GM.GetMerchant() != GM.Merchants.GooglePlay) return;

        GoogleIABManager.billingNotSupportedEvent -= On_billingNotSupported;
        GoogleIABManager.billingSupportedEvent -= On_billingSupported;
        GoogleIABManager.consumePurchaseFailedEvent -= On_consumePurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent -= On_consumePurchaseSucceeded;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= On_purchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseFailedEvent -= On_purchaseFailed;
        GoogleIABManager.purchaseSucceededEvent -= On_purchaseSucceeded;
        GoogleIABManager.queryInventoryFailedEvent -= On_queryInventoryFailed;
        GoogleIABManager.queryInventorySucceededEvent -= On_queryInventorySucceeded;
    }
}
