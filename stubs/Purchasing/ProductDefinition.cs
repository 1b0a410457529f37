// Stands in for Unity IAP's ProductDefinition.
namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public readonly string id;

		public ProductDefinition(string id) { this.id = id; }
	}
}
