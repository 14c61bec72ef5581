// Stand-in for the Prime31 Google In-App Billing plug-in: a local store with its own price
// catalogue. A purchase is answered unpaid unless a test's own call has paid for it; paid purchases
// become owned and get a receipt (json + signature) that the server stand-in can verify.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class GooglePurchase
{
	public string orderId;
	public string productId;
	public string purchaseToken;
	public string originalJson;
	public string signature;

	public override string ToString()
	{
		return "GooglePurchase productId: " + productId + ", orderId: " + orderId + ", purchaseToken: " + purchaseToken;
	}
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
	public string title;

	public override string ToString()
	{
		return "GoogleSkuInfo productId: " + productId + ", price: " + price + ", title: " + title;
	}
}

public static class GoogleIABManager
{
#pragma warning disable 0067 // billingNotSupported and queryInventoryFailed are never raised here
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore 0067

	internal static void raiseBillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void raiseQueryInventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
	internal static void raisePurchaseCompleteAwaitingVerification(string json, string sig) { if (purchaseCompleteAwaitingVerificationEvent != null) purchaseCompleteAwaitingVerificationEvent(json, sig); }
	internal static void raisePurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void raisePurchaseFailed(string error, int code) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, code); }
	internal static void raiseConsumePurchaseSucceeded(GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	internal static void raiseConsumePurchaseFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
}

public static class GoogleIAB
{
	// The stand-in's own price catalogue: sku -> (price, title).
	static readonly Dictionary<string, string[]> catalogue = new Dictionary<string, string[]> {
		{ "ls.noads", new[] { "$1.99", "Remove Ads" } },
		{ "ges.gold1", new[] { "$0.99", "Gold Pack 1" } },
		{ "ges.gold2", new[] { "$1.99", "Gold Pack 2" } },
		{ "ges.gold3", new[] { "$3.99", "Gold Pack 3" } },
		{ "ges.gold4", new[] { "$7.99", "Gold Pack 4" } },
		{ "ges.gold5", new[] { "$11.99", "Gold Pack 5" } },
		{ "ges.gold6", new[] { "$19.99", "Gold Pack 6" } },
		{ "ges.gold7", new[] { "$29.99", "Gold Pack 7" } },
		{ "ges.gold8", new[] { "$39.99", "Gold Pack 8" } },
		{ "ges.cash1", new[] { "$0.99", "Cash Pack 1" } },
		{ "ges.cash2", new[] { "$2.99", "Cash Pack 2" } },
		{ "ges.cash3", new[] { "$4.99", "Cash Pack 3" } },
		{ "ges.cash4", new[] { "$9.99", "Cash Pack 4" } },
		{ "ges.cash5", new[] { "$14.99", "Cash Pack 5" } },
		{ "ges.cash6", new[] { "$24.99", "Cash Pack 6" } },
		{ "ges.cash7", new[] { "$39.99", "Cash Pack 7" } },
		{ "ges.cash8", new[] { "$49.99", "Cash Pack 8" } },
	};

	static Dictionary<string, int> payments = new Dictionary<string, int>();
	static Dictionary<string, GooglePurchase> owned = new Dictionary<string, GooglePurchase>();
	static Dictionary<string, GooglePurchase> issued = new Dictionary<string, GooglePurchase>();
	static int orderCount;

	// Only a test's own call pays: marks one payment for that sku. Without it the stand-in answers unpaid.
	public static void testPaysFor(string sku)
	{
		Debug.Log("GoogleIAB: testPaysFor " + sku);
		int n;
		payments.TryGetValue(sku, out n);
		payments[sku] = n + 1;
	}

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB: init");
		// The real plug-in answers later from Google Play, through billingSupportedEvent or
		// billingNotSupportedEvent, and uses the public key to check signatures; here the key is
		// ignored and the supported event is raised at once, inside this call.
		GoogleIABManager.raiseBillingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB: queryInventory " + string.Join(",", skus));
		// The inventory is every owned purchase; sku infos only for the asked ids.
		List<GooglePurchase> purchases = new List<GooglePurchase>(owned.Values);
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			string[] entry;
			if (catalogue.TryGetValue(sku, out entry))
				infos.Add(new GoogleSkuInfo { productId = sku, price = entry[0], title = entry[1] });
		}
		GoogleIABManager.raiseQueryInventorySucceeded(purchases, infos);
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB: purchaseProduct " + sku);
		int paid;
		if (owned.ContainsKey(sku))
		{
			GoogleIABManager.raisePurchaseFailed("Item Already Owned", 7);
			return;
		}
		if (!payments.TryGetValue(sku, out paid))
		{
			GoogleIABManager.raisePurchaseFailed("Purchase of " + sku + " was not paid", 1);
			return;
		}
		if (paid == 1) payments.Remove(sku); else payments[sku] = paid - 1;

		orderCount++;
		GooglePurchase p = new GooglePurchase();
		p.productId = sku;
		p.orderId = "GPA.STANDIN-" + orderCount;
		p.purchaseToken = Guid.NewGuid().ToString("N");
		p.originalJson = "{\"orderId\":\"" + p.orderId + "\",\"productId\":\"" + sku + "\",\"purchaseToken\":\"" + p.purchaseToken + "\"}";
		// Google Play signs the purchase json with the app's RSA key and sends a Base64 signature;
		// here the signature is the lowercase hex SHA-256 of the json, and only issuedProductId
		// checks it. The json also holds just the three ids, not the other fields Google includes.
		p.signature = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(p.originalJson))).ToLowerInvariant();
		owned[sku] = p;
		issued[p.originalJson] = p;
		// Both events fire synchronously, before purchaseProduct returns, whereas the real plug-in
		// raises them from a later callback.
		GoogleIABManager.raisePurchaseCompleteAwaitingVerification(p.originalJson, p.signature);
		GoogleIABManager.raisePurchaseSucceeded(p);
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("GoogleIAB: consumeProduct " + sku);
		GooglePurchase p;
		if (owned.TryGetValue(sku, out p))
		{
			owned.Remove(sku);
			GoogleIABManager.raiseConsumePurchaseSucceeded(p);
		}
		else
			GoogleIABManager.raiseConsumePurchaseFailed(sku + " is not owned");
	}

	// For the server stand-in: the product id of a receipt this stand-in issued, else null.
	internal static string issuedProductId(string originalJson, string signature)
	{
		GooglePurchase p;
		if (issued.TryGetValue(originalJson, out p) && p.signature == signature)
			return p.productId;
		return null;
	}

	// Called by the engine host on Reset, between test runs.
	internal static void reset()
	{
		payments.Clear();
		owned.Clear();
		issued.Clear();
		orderCount = 0;
	}
}

namespace Prime31
{
	public static class Utils
	{
		// Logs the object; for a list, each item.
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items != null && !(obj is string))
			{
				foreach (object item in items)
					Debug.Log(item);
			}
			else
				Debug.Log(obj);
		}
	}
}
