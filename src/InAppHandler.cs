/*
 * Drives Google Play in-app billing through the Prime31 GoogleIAB plugin and turns server-verified
 * purchases into game currency. Start initializes the plugin once, and OnEnable hooks the plugin's
 * manager events. When billing is supported, an inventory query fills the shared price list and
 * re-verifies any owned purchases. Static Purchase_ methods open a store purchase, and the plugin
 * then hands back a receipt that is sent to a server. Only a success response consumes the
 * product, credits gold or cash, logs analytics and raises CashPurchased. Failures append to a
 * shared event flow string, and an already-owned error starts a fresh inventory query to recover
 * the item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Prime31;

/// <summary>
/// Needs to sit on a GameObject so Start and OnEnable run. Its static events and flags let other
/// code read ad status and react to purchases without holding a reference to the instance.
/// </summary>
public class InAppHandler : MonoBehaviour
{
    /// <summary>
    /// Ad removal is the one product here that is never consumed, so it stays owned and comes back
    /// in every inventory query that lists it.
    /// </summary>
    public const string InAppID_AdRemoval = "ls.noads";

    /// <summary>
    /// Coin product IDs pair by number with the CoinsN amounts below, and updateDataOnInAppSuccess
    /// relies on that pairing to pick what to credit.
    /// </summary>
    public const string InAppID_Coins1 = "ges.gold1";
    public const string InAppID_Coins2 = "ges.gold2";
    public const string InAppID_Coins3 = "ges.gold3";
    public const string InAppID_Coins4 = "ges.gold4";
    public const string InAppID_Coins5 = "ges.gold5";
    public const string InAppID_Coins6 = "ges.gold6";
    public const string InAppID_Coins7 = "ges.gold7";
    public const string InAppID_Coins8 = "ges.gold8";

    /// <summary>
    /// Cash product IDs pair by number with the CashN amounts below, which are credited through
    /// ServerPreference.AddCash.
    /// </summary>
    public const string InAppID_Cash1 = "ges.cash1";//  PriceTier7 2070;
    public const string InAppID_Cash2 = "ges.cash2";//  PriceTier20 5520;
    public const string InAppID_Cash3 = "ges.cash3";//PriceTier40 11040;
    public const string InAppID_Cash4 = "ges.cash4";//PriceTier80 22080;
    public const string InAppID_Cash5 = "ges.cash5";//PriceTier125 34500;
    public const string InAppID_Cash6 = "ges.cash6";//PriceTier225 62100;
    public const string InAppID_Cash7 = "ges.cash7";//PriceTier350 96600;
    public const string InAppID_Cash8 = "ges.cash8";//PriceTier500 138000;

    #region Events
    /// <summary>
    /// These start as empty delegates, so raising them with no subscribers does not throw a null
    /// reference.
    /// </summary>
    public static event System.Action<bool> AdStatusRecieved = delegate { }; 
    public static event System.Action<int> CashPurchased = delegate { };
    public static event System.Action InAppCanceled = delegate { };
    // Continue Event
    public static event Action ContinuePurchased;
    // Shoot Airstrike Event
    public static event Action AirstrikePurchased;
    #endregion

    /// <summary>
    /// Gold credited per coin product. The same value is passed to CashPurchased, so that event
    /// carries either a coin amount or a cash amount depending on the product bought.
    /// </summary>
    public const int Coins1 = 15;
    public const int Coins2 = 40;
    public const int Coins3 = 80;
    public const int Coins4 = 160;
    public const int Coins5 = 250;
    public const int Coins6 = 450;
    public const int Coins7 = 700;
    public const int Coins8 = 1000;
    /// <summary>
    /// Cash credited per cash product; for example, a verified InAppID_Cash3 adds 11040 through
    /// ServerPreference.AddCash and raises CashPurchased(11040).
    /// </summary>
    public const int Cash1 = 2070;
    public const int Cash2 = 5520;
    public const int Cash3 = 11040;
    public const int Cash4 = 22080;
    public const int Cash5 = 34500;
    public const int Cash6 = 62100;
    public const int Cash7 = 96600;
    public const int Cash8 = 138000;
    
    
    /// <summary>
    /// Every Purchase_ method sets this to the product ID of the latest purchase request before the
    /// store flow starts.
    /// </summary>
    public static string packageId;

    bool doneInit;
    bool shownOnce;
    /// <summary>
    /// Set to true on the restore and verified-success paths and never reset in this class. It is
    /// static, so any code can check it without an instance.
    /// </summary>
    public static bool areAdsDisabled = false;
    /// <summary>
    /// Static, so the plugin is initialized once per run even if several handler instances run
    /// Start.
    /// </summary>
    private static bool initialized = false;
    public void Start()
    {
        // Keeps the handler and its event subscriptions alive across scene loads; a scene change
        // would otherwise destroy it and run OnDisable.
        DontDestroyOnLoad(this);
        initialize();
       
    }    
    /// <summary>
    /// Public and static, so it can be called before any handler exists; after the first call,
    /// repeat calls only log.
    /// </summary>
    public static void initialize()
    {
        if (!initialized)
        {
            string e = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            // Setup answers later through billingSupportedEvent or billingNotSupportedEvent rather
            // than returning a result here.
            GoogleIAB.init(e);
            Debug.Log("after init");
            initialized = true;
        }
        else
        {
            Debug.Log("InApp Already initialized.");
        }
    }
    /// <summary>
    /// Each subscription pairs with a removal in OnDisable. This stops handlers being added twice
    /// when the object is re-enabled and stops them firing after it is disabled.
    /// </summary>
    void OnEnable()
    {
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }


    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
    }

    void OnDisable()
    {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }


    void OnDestroy()
    {
    }


    #region ItemDataRequest
    void itemDataRequestFailedEvent()
    {
        Debug.Log("itemDataRequestFailedEvent");
    }
    #endregion





    #region PurchaseUpdateResponse
    void purchaseUpdatesRequestFailedEvent()
    {
        Debug.Log("purchaseUpdatesRequestFailedEvent");
    }
    #endregion




    #region UserIdEvents
    void onSdkAvailableEvent(bool isTestMode)
    {
        Debug.Log("onSdkAvailableEvent. isTestMode: " + isTestMode);
    }


    void onGetUserIdResponseEvent(string userId)
    {
        Debug.Log("onGetUserIdResponseEvent: " + userId);
    }
    #endregion

    #region GoogleIAB
    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
        // Queries the 16 coin and cash IDs. The response supplies prices for the store and any of
        // these products still owned, which queryInventorySucceededEvent then sends for
        // verification.
        GoogleIAB.queryInventory(new string[] {
            InAppID_Coins1,
            InAppID_Coins2,
            InAppID_Coins3,
            InAppID_Coins4,
            InAppID_Coins5,
            InAppID_Coins6,
            InAppID_Coins7,
            InAppID_Coins8,
            InAppID_Cash1,
            InAppID_Cash2,
            InAppID_Cash3,
            InAppID_Cash4,
            InAppID_Cash5,
            InAppID_Cash6,
            InAppID_Cash7,
            InAppID_Cash8
        });
    }
    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// Only logs. Crediting happens on the verification path started by
    /// purchaseCompleteAwaitingVerificationEvent, so nothing is granted here.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
       
        // Appends to a shared string built up elsewhere, so the logged value is the whole flow up
        // to this result.
        Constants.EventFlowString = Constants.EventFlowString+ ":Success";
        Constants.LogGAEvent(Constants.EventFlowString);
        Debug.Log("purchaseSucceededEvent: " + purchase);
    }
    /// <summary>
    /// Runs after any inventory query, whether from billing setup, RestorePurchases or an
    /// already-owned failure.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        for (int i = 0; i < skus.Count; i++)
        {
            // Each query overwrites the stored price for a product ID, so the latest store price
            // is the one kept.
            Constants.InApp_PriceList[skus[i].productId] = skus[i].price;

            Debug.Log(" InAPPGw ..."+skus[i].productId+" _____ "+skus[i].price);
  
        }

        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Utils.logObject(purchases);
        Utils.logObject(skus);

        // Find and purchase good or restore purchase
        for (int i = 0; i < purchases.Count; i++)
        {
            GooglePurchase p = purchases[i];

            // Restore Adremoval purchase
            if (p.productId.Equals(InAppID_AdRemoval))
            {
                AdStatusRecieved(true);
                areAdsDisabled = true;

            }
            // Purchase good
            else
            {
                // Any other owned product is an unconsumed purchase, so it is sent for
                // verification again. On success it is consumed and credited; otherwise it stays
                // owned and is sent again at the next query.
                verifyReceiptForAndroid(p.originalJson, p.signature);
            }
        }
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    /// <summary>
    /// The plugin hands over the raw purchase JSON and its signature; nothing is granted until the
    /// server verifies them.
    /// </summary>
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
        verifyReceiptForAndroid(purchaseData, signature);
    }
    public void verifyReceiptForAndroid(string purchaseData, string signature)
    {
        Debug.Log("verifyReceiptForAndroid. purchaseData: " + purchaseData + ", signature: " + signature);
       
       


        // The lambda runs when the server replies, and the sku it returns, not packageId, decides
        // what is granted.
        ServerCallHandler.VerifyInappPurchase(this, purchaseData, signature, delegate (ServerConstants.ResponceStatusCodes code, string msg, string sku) {
            switch (code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    ServerCallHandler.PrintMessageInLog("Verification Success: " + msg);
                Debug.Log("Purchase successful with Product_id: " + sku);
                updateDataOnInAppSuccess(sku);
                    break;

                // Any code other than Success only logs. The purchase stays unconsumed, so a later
                // inventory query can send it again.
                default:
                    ServerCallHandler.PrintMessageInLog("Verification Failed: " + msg);
                    break;
            }
            


        });


    }
    /// <summary>
    /// For example, on level 5 with sku InAppID_Coins2, this consumes the product, adds 40 gold,
    /// logs Level5:Gold40:Success and raises CashPurchased(40). A sku that matches no ID gets only
    /// the shared logging and flag steps at the top.
    /// </summary>
    void updateDataOnInAppSuccess(string purchase)
    {
        // The level number is read once and used only in the analytics labels below.
        string lvlNum = PreferenceManager.getLevelNumber().ToString();
        Debug.Log("purchaseSucceededEvent: " + purchase);
        Constants.EventFlowString = Constants.EventFlowString + ":Success";
        Constants.ReportEventFlowString();
        AdStatusRecieved(true);
        areAdsDisabled = true;
        // Ad removal is logged but not consumed, which keeps it owned so later inventory queries
        // can restore it.
        if (purchase.Equals(InAppID_AdRemoval))
        {            
            AdStatusRecieved(true);
            areAdsDisabled = true;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":RemoveAds:Success");
        }
        else if (purchase.Equals(InAppID_Coins1))
        {
          
            // Consumes before crediting, so the store allows the same pack to be bought again.
            // Every coin and cash branch below follows the same order: consume, credit, log,
            // notify.
            GoogleIAB.consumeProduct(InAppID_Coins1);
            ServerPreference.AddGold(InAppHandler.Coins1);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Gold" + Coins1 + ":Success");  
            
            CashPurchased(Coins1);
        }
        else if (purchase.Equals(InAppID_Coins2))
        {
            GoogleIAB.consumeProduct(InAppID_Coins2);
            ServerPreference.AddGold(InAppHandler.Coins2);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Gold" + Coins2 + ":Success");
            CashPurchased(Coins2);
        }
        else if (purchase.Equals(InAppID_Coins3))
        {
            GoogleIAB.consumeProduct(InAppID_Coins3);
            ServerPreference.AddGold(InAppHandler.Coins3);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Gold" + Coins3 + ":Success");
            CashPurchased(Coins3);
        }
        else if (purchase.Equals(InAppID_Coins4))
        {
            GoogleIAB.consumeProduct(InAppID_Coins4);
            ServerPreference.AddGold(InAppHandler.Coins4);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Gold" + Coins4 + ":Success");
            CashPurchased(Coins4);
        }
        else if (purchase.Equals(InAppID_Coins5))
        {
            GoogleIAB.consumeProduct(InAppID_Coins5);
            ServerPreference.AddGold(InAppHandler.Coins5);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Gold" + Coins5 + ":Success");
            CashPurchased(Coins5);
        }
        else if (purchase.Equals(InAppID_Coins6))
        {
            GoogleIAB.consumeProduct(InAppID_Coins6);
            ServerPreference.AddGold(InAppHandler.Coins6);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Gold" + Coins6 + ":Success");
            CashPurchased(Coins6);
        }
        else if (purchase.Equals(InAppID_Coins7))
        {
            GoogleIAB.consumeProduct(InAppID_Coins7);
            ServerPreference.AddGold(InAppHandler.Coins7);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Gold" + Coins7 + ":Success");
            CashPurchased(Coins7);
        }
        else if (purchase.Equals(InAppID_Coins8))
        {
            GoogleIAB.consumeProduct(InAppID_Coins8);
            ServerPreference.AddGold(InAppHandler.Coins8);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Gold" + Coins8 + ":Success");
            CashPurchased(Coins8);
        }
        else if (purchase.Equals(InAppID_Cash1))
        {
            // Cash branches mirror the coin branches but credit through ServerPreference.AddCash
            // and label the analytics event as Cash.
            GoogleIAB.consumeProduct(InAppID_Cash1);
            ServerPreference.AddCash(InAppHandler.Cash1);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Cash" + Cash1 + ":Success");
            CashPurchased(Cash1);
        }
        else if (purchase.Equals(InAppID_Cash2))
        {
            GoogleIAB.consumeProduct(InAppID_Cash2);
            ServerPreference.AddCash(InAppHandler.Cash2);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Cash" + Cash2 + ":Success");
            CashPurchased(Cash2);
        }
        else if (purchase.Equals(InAppID_Cash3))
        {
            GoogleIAB.consumeProduct(InAppID_Cash3);
            ServerPreference.AddCash(InAppHandler.Cash3);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Cash" + Cash3 + ":Success");
            CashPurchased(Cash3);
        }
        else if (purchase.Equals(InAppID_Cash4))
        {
            GoogleIAB.consumeProduct(InAppID_Cash4);
            ServerPreference.AddCash(InAppHandler.Cash4);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Cash" + Cash4 + ":Success");
            CashPurchased(Cash4);
        }
        else if (purchase.Equals(InAppID_Cash5))
        {
            GoogleIAB.consumeProduct(InAppID_Cash5);
            ServerPreference.AddCash(InAppHandler.Cash5);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Cash" + Cash5 + ":Success");
            CashPurchased(Cash5);
        }
        else if (purchase.Equals(InAppID_Cash6))
        {
            GoogleIAB.consumeProduct(InAppID_Cash6);
            ServerPreference.AddCash(InAppHandler.Cash6);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Cash" + Cash6 + ":Success");
            CashPurchased(Cash6);
        }
        else if (purchase.Equals(InAppID_Cash7))
        {
            GoogleIAB.consumeProduct(InAppID_Cash7);
            ServerPreference.AddCash(InAppHandler.Cash7);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Cash" + Cash7 + ":Success");
            CashPurchased(Cash7);
        }
        else if (purchase.Equals(InAppID_Cash8))
        {
            GoogleIAB.consumeProduct(InAppID_Cash8);
            ServerPreference.AddCash(InAppHandler.Cash8);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + lvlNum + ":Cash" + Cash8 + ":Success");
            CashPurchased(Cash8);
        }
       

    }

    /// <summary>
    /// Handles every failed purchase. An already-owned error is turned into a recovery query; any
    /// other error is treated as a cancellation.
    /// </summary>
    void purchaseFailedEvent(string error, int errorCode)
    {
        Debug.Log("purchaseFailedEvent: " + error);
        // Marks the flow as failed before choosing a branch, so both branches are logged.
        Constants.EventFlowString = Constants.EventFlowString + ":Fail";
        Constants.LogGAEvent(Constants.EventFlowString);

        // Matches on a substring of the plugin's error text. An owned product cannot be bought
        // again, so the inventory is queried to verify and consume it, or to restore ad removal,
        // instead.
        if (error.Contains("Item Already Owned"))
        {
            Debug.Log("Item Already Owned, now querying");
            // Includes ad removal, unlike the query in billingSupportedEvent, so an owned ad
            // removal is restored through queryInventorySucceededEvent.
            GoogleIAB.queryInventory(new string[] {
                InAppID_AdRemoval,
                InAppID_Coins1,
                InAppID_Coins2,
                InAppID_Coins3,
                InAppID_Coins4,
                InAppID_Coins5,
                InAppID_Coins6,
                InAppID_Coins7,
                InAppID_Coins8,
                InAppID_Cash1,
                InAppID_Cash2,
                InAppID_Cash3,
                InAppID_Cash4,
                InAppID_Cash5,
                InAppID_Cash6,
                InAppID_Cash7,
                InAppID_Cash8
            });
        }
        else
        {
            // Notifies every current listener once, then replaces the list with an empty delegate,
            // so listeners must subscribe again for each purchase attempt.
            InAppCanceled();
            InAppCanceled = delegate { };
            // The design event gets a second :Fail suffix, because the flow string already had one
            // appended above.
            SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventFlowString + ":Fail");
        }
    }
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
    #endregion



    #region In App Purchase
    /// <summary>
    /// Each Purchase_ method records the ID and opens the store flow. The result arrives later
    /// through the plugin events, not as a return value.
    /// </summary>
    public static void Purchase_AdRemoval()
    {
        Debug.Log("Purchasing ad removal");
        packageId = InAppID_AdRemoval;
        GoogleIAB.purchaseProduct(InAppID_AdRemoval);
    }

    public static void Purchase_Cash1()
    {
        packageId = InAppID_Cash1;
        GoogleIAB.purchaseProduct(InAppID_Cash1);
    }
    public static void Purchase_Cash2()
    {
        packageId = InAppID_Cash2;
        GoogleIAB.purchaseProduct(InAppID_Cash2);
    }
    public static void Purchase_Cash3()
    {
        packageId = InAppID_Cash3;
        GoogleIAB.purchaseProduct(InAppID_Cash3);
    }
    public static void Purchase_Cash4()
    {
        packageId = InAppID_Cash4;
        GoogleIAB.purchaseProduct(InAppID_Cash4);
    }
    public static void Purchase_Cash5()
    {
        packageId = InAppID_Cash5;
        GoogleIAB.purchaseProduct(InAppID_Cash5);
    }
    public static void Purchase_Cash6()
    {
        packageId = InAppID_Cash6;
        GoogleIAB.purchaseProduct(InAppID_Cash6);
    }
    public static void Purchase_Cash7()
    {
        packageId = InAppID_Cash7;
        GoogleIAB.purchaseProduct(InAppID_Cash7);
    }

    public static void Purchase_Cash8()
    {
        packageId = InAppID_Cash8;
        GoogleIAB.purchaseProduct(InAppID_Cash8);
    }

    ////////COINS  
    public static void Purchase_Coins1()
    {
        packageId = InAppID_Coins1;
        GoogleIAB.purchaseProduct(InAppID_Coins1);
    }
    public static void Purchase_Coins2()
    {
        packageId = InAppID_Coins2;
        GoogleIAB.purchaseProduct(InAppID_Coins2);
    }
    public static void Purchase_Coins3()
    {
        packageId = InAppID_Coins3;
        GoogleIAB.purchaseProduct(InAppID_Coins3);
    }
    public static void Purchase_Coins4()
    {
        packageId = InAppID_Coins4;
        GoogleIAB.purchaseProduct(InAppID_Coins4);
    }
    public static void Purchase_Coins5()
    {
        packageId = InAppID_Coins5;
        GoogleIAB.purchaseProduct(InAppID_Coins5);
    }
    public static void Purchase_Coins6()
    {
        packageId = InAppID_Coins6;
        GoogleIAB.purchaseProduct(InAppID_Coins6);
    }
    public static void Purchase_Coins7()
    {
        packageId = InAppID_Coins7;
        GoogleIAB.purchaseProduct(InAppID_Coins7);
    }
    public static void Purchase_Coins8()
    {
        packageId = InAppID_Coins8;
        GoogleIAB.purchaseProduct(InAppID_Coins8);
    }
#endregion

#region For Restore Purchase
    // For Restore Purchase
    public static void RestorePurchases()
    {
        // Results arrive through queryInventorySucceededEvent, which restores ad removal and
        // re-verifies every other owned product in this list.
        GoogleIAB.queryInventory(new string[] {
            InAppID_AdRemoval,
                InAppID_Coins1,
                InAppID_Coins2,
                InAppID_Coins3,
                InAppID_Coins4,
                InAppID_Coins5,
                InAppID_Coins6,
                InAppID_Coins7,
                InAppID_Coins8,
                InAppID_Cash1,
                InAppID_Cash2,
                InAppID_Cash3,
                InAppID_Cash4,
                InAppID_Cash5,
                InAppID_Cash6,
                InAppID_Cash7,
                InAppID_Cash8
        });
    }
    #endregion

    #region purchase failed

    /// <summary>
    /// Only raises events for the matched product ID. It consumes nothing and calls no
    /// ServerPreference method, so crediting depends entirely on the CashPurchased listeners.
    /// </summary>
    private void purchaseSuccessfulEvent_iOS(string productID)
    {
        Debug.Log("*****purchaseSuccessfulEvent: " + productID);

        if (productID.Equals(InAppID_AdRemoval))
        {
            
            AdStatusRecieved(true);
            areAdsDisabled = true;
        }
        else if (productID.Equals(InAppID_Coins1))
        {	 
            CashPurchased(Coins1);
        }
        else if (productID.Equals(InAppID_Coins2))
        {
            CashPurchased(Coins2);                
        }
        else if (productID.Equals(InAppID_Coins3))
        {
            CashPurchased(Coins3);                
        }
        else if (productID.Equals(InAppID_Coins4))
        {
            CashPurchased(Coins4);                
        }
        else if (productID.Equals(InAppID_Cash1))
        {
            CashPurchased(Cash1);                
        }
        else if (productID.Equals(InAppID_Cash2))
        {
            CashPurchased(Cash2);                
        }
        else if (productID.Equals(InAppID_Cash3))
        {
            CashPurchased(Cash3);                
        }
        else if (productID.Equals(InAppID_Cash4))
        {
            CashPurchased(Cash4);                
        }

    }

    void purchaseFailureEvent_iOS(string productID)
    {

        Debug.Log("IOS: ******Store purchase fail");
    }

    #endregion

}
