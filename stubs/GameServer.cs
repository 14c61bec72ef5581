// Stand-in for the game's server: receipt verification accepts only receipts the billing
// stand-in (GoogleIAB) issued for a paid purchase; messages are logged.
using System;
using UnityEngine;

public class ServerConstants
{
	public enum ResponceStatusCodes { Success, InvalidReceipt }
}

public static class ServerCallHandler
{
	public static void VerifyInappPurchase(MonoBehaviour caller, string purchaseData, string signature,
		Action<ServerConstants.ResponceStatusCodes, string, string> callback)
	{
		string sku = GoogleIAB.issuedProductId(purchaseData, signature);
		Debug.Log("ServerCallHandler: VerifyInappPurchase " + (sku ?? "(invalid receipt)"));
		if (sku != null)
			callback(ServerConstants.ResponceStatusCodes.Success, "receipt verified for " + sku, sku);
		else
			callback(ServerConstants.ResponceStatusCodes.InvalidReceipt, "receipt not recognised", null);
	}

	public static void PrintMessageInLog(string message)
	{
		Debug.Log(message);
	}
}
