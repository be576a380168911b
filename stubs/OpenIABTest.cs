// Stands in for the billing plug-in: no store is reachable here, so it refuses every purchase.
public class OpenIABTest
{
	public static readonly OpenIABTest instance = new OpenIABTest();

	public void PurchaseProduct(string productIdentifier) =>
		InAppController.instance.OnPurchaseFailed("billing unavailable for " + productIdentifier);
}
