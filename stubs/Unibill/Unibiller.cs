// Stand-in for the Unibill billing plug-in: it lists the store's items and answers unpaid; every purchase
// fails unless a test's own call approves it.
using System;

public class PurchasableItem
{
	public PurchasableItem(string id, string price) { Id = id; localizedPriceString = price; }
	public string Id { get; private set; }
	public string localizedPriceString { get; private set; }
}

public static class Unibiller
{
	public static PurchasableItem[] AllPurchasableItems { get; } =
	{
		new PurchasableItem("jewelry_1", "1,100"), new PurchasableItem("jewelry_2", "3,300"), new PurchasableItem("jewelry_3", "5,500"),
		new PurchasableItem("jewelry_4", "11,000"), new PurchasableItem("jewelry_5", "33,000")
	};
}
