// Stand-in for the Unibill billing plug-in: it lists the store's items and answers unpaid; every purchase
// fails unless a test's own call approves it.
using System;
using System.Collections.Generic;
using System.Text.Json;

public class PurchasableItem
{
	public PurchasableItem(string id, string price) { Id = id; localizedPriceString = price; }
	public string Id { get; private set; }
	public string localizedPriceString { get; private set; }
}

// A paid purchase: the item and the store's receipt, {"json": the purchase data (orderId, productId, purchaseTime), "signature"}.
public class PurchaseEvent
{
	public PurchaseEvent(PurchasableItem item, string receipt) { PurchasedItem = item; Receipt = receipt; }
	public PurchasableItem PurchasedItem { get; private set; }
	public string Receipt { get; private set; }
}

public static class Unibiller
{
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseFailed;
	static bool paid;

	/// <summary>The store answers at once: unpaid (onPurchaseFailed), unless a test approved this purchase.</summary>
	public static void initiatePurchase(PurchasableItem item)
	{
		if (!paid) { onPurchaseFailed?.Invoke(item); return; }
		paid = false;
		string json = JsonSerializer.Serialize(new Dictionary<string, object> { { "orderId", "order-" + Guid.NewGuid().ToString("N") }, { "productId", item.Id },
			{ "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() } });
		onPurchaseCompleteEvent?.Invoke(new PurchaseEvent(item, JsonSerializer.Serialize(new Dictionary<string, string> { { "json", json }, { "signature", "signed-by-test" } })));
	}

	/// <summary>For a test only: the next purchase is paid.</summary>
	public static void ApproveNextPurchase() { paid = true; }

	public static PurchasableItem[] AllPurchasableItems { get; } =
	{
		new PurchasableItem("jewelry_1", "1,100"), new PurchasableItem("jewelry_2", "3,300"), new PurchasableItem("jewelry_3", "5,500"),
		new PurchasableItem("jewelry_4", "11,000"), new PurchasableItem("jewelry_5", "33,000")
	};
}
