/*
 * Tests InAppHandler against the GoogleIAB test double: price lookup, crediting of verified paid
 * purchases, cancels, forged receipts, and restoring items already owned. Handler sets the private
 * static initialized flag by reflection before adding the component, which decides whether its
 * startup work runs on the next step.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class InAppTest : GameTest
{
	static InAppHandler Handler(bool init)
	{
		// The flag is stored negated: init true clears it, so the startup work runs.
		typeof(InAppHandler).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, !init);
		InAppHandler handler = Add<InAppHandler>();
		Host.Step();
		return handler;
	}

	[Fact]
	public void InitQueriesPricesAndEveryPaidVerifiedPurchaseCreditsAndIsConsumed()
	{
		Handler(true);
		Assert.Equal(16, Constants.InApp_PriceList.Count);
		Assert.Equal("$0.99", Constants.InApp_PriceList["ges.gold1"]);
		Assert.Equal("$49.99", Constants.InApp_PriceList["ges.cash8"]);
		foreach (FieldInfo f in typeof(InAppHandler).GetFields().Where(f => f.Name.StartsWith("InAppID_")))
			GoogleIAB.testPaysFor((string)f.GetValue(null));
		int credited = 0;
		Action<int> onCash = n => credited += n;
		InAppHandler.CashPurchased += onCash;
		foreach (MethodInfo m in typeof(InAppHandler).GetMethods().Where(m => m.Name.StartsWith("Purchase_")))
			m.Invoke(null, null);
		InAppHandler.CashPurchased -= onCash;
		Assert.Equal(2695, Constants.getPlayerCoins());
		Assert.Equal(371910, Constants.getPlayerCash());
		// The event total is coins plus cash: 2695 + 371910 = 374605.
		Assert.Equal(374605, credited);
		Assert.Equal(16, LogCount("consumePurchaseSucceededEvent"));
		// Seventeen purchases succeed but only sixteen are consumed; the ad removal is the one
		// left set afterwards.
		Assert.Equal(17, LogCount("purchaseSucceededEvent: GooglePurchase"));
		Assert.True(InAppHandler.areAdsDisabled && PreferenceManager.AdsRemoved);
		Assert.True(Logged("LogDesignEvent Level1:Gold15:Success") && Logged("LogDesignEvent Level1:Cash138000:Success"));
		Assert.True(Logged("LogDesignEvent Level1:RemoveAds:Success"));
	}

	[Fact]
	public void UnpaidPurchaseLogsFailAndRaisesCanceledOnce()
	{
		Handler(false);
		int canceled = 0;
		InAppHandler.InAppCanceled += () => canceled++;
		InAppHandler.Purchase_Coins3();
		InAppHandler.Purchase_Coins3();
		// Two unpaid attempts raise the cancel event only once.
		Assert.Equal(1, canceled);
		Assert.EndsWith(":Fail", Constants.EventFlowString);
		// Each failure appends ":Fail" to the flow string, and the second attempt logs
		// ":Fail:Fail".
		Assert.True(Logged("LogDesignEvent :Fail:Fail"));
		Assert.Equal(0, Constants.getPlayerCoins());
		Assert.False(InAppHandler.areAdsDisabled || Logged("purchaseSucceededEvent"));
	}

	[Fact]
	public void ReceiptTheStoreNeverIssuedCreditsNothing()
	{
		// A signature the store never issued fails verification, so nothing is credited or
		// consumed.
		Handler(false).verifyReceiptForAndroid("{\"productId\":\"ges.gold8\"}", "forged");
		Assert.True(Logged("Verification Failed"));
		Assert.Equal(0, Constants.getPlayerCoins());
		Assert.False(Logged("consumeProduct"));
	}

	[Fact]
	public void AlreadyOwnedPurchaseIsRestoredByRequery()
	{
		GoogleIAB.testPaysFor("ges.cash2");
		// The product is bought before the handler exists, so buying it again hits "already
		// owned".
		GoogleIAB.purchaseProduct("ges.cash2");
		Handler(false);
		int canceled = 0;
		Action onCancel = () => canceled++;
		InAppHandler.InAppCanceled += onCancel;
		InAppHandler.Purchase_Cash2();
		InAppHandler.InAppCanceled -= onCancel;
		Assert.True(Logged("Item Already Owned, now querying"));
		// Re-querying credits the owned item and consumes it, and no cancel is raised.
		Assert.Equal(5520, Constants.getPlayerCash());
		Assert.Equal(0, canceled);
		Assert.True(Logged("consumePurchaseSucceededEvent"));
	}

	[Fact]
	public void OwnedAdRemovalIsRestoredOnLaunchAndByRestorePurchases()
	{
		GoogleIAB.testPaysFor("ls.noads");
		GoogleIAB.purchaseProduct("ls.noads");
		Handler(true);
		Assert.True(InAppHandler.areAdsDisabled);
		// The flag is cleared so the restore call below can be seen to set it again.
		InAppHandler.areAdsDisabled = false;
		InAppHandler.RestorePurchases();
		Assert.True(InAppHandler.areAdsDisabled);
	}
}
