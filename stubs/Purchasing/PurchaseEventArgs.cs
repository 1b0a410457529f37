// Stands in for Unity IAP's PurchaseEventArgs (the stand-in store never completes a purchase).
namespace UnityEngine.Purchasing
{
	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;

		public PurchaseEventArgs(Product p) { purchasedProduct = p; }
	}
}
