// Stands in for Unity IAP's enums.
namespace UnityEngine.Purchasing
{
	public enum ProductType { NonConsumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined }

	public enum InitializationFailureReason { }
}
