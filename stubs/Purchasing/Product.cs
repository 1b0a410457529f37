// Stands in for Unity IAP's Product: never bought here, so it has no receipt.
namespace UnityEngine.Purchasing
{
	public class Product
	{
		public readonly ProductDefinition definition;
		public readonly ProductMetadata metadata;

		public Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; }

		public bool availableToPurchase { get { return true; } }

		public bool hasReceipt { get { return false; } }
	}
}
