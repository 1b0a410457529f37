// Stands in for Unity IAP's ProductMetadata: the price the store shows.
namespace UnityEngine.Purchasing
{
	public class ProductMetadata
	{
		public readonly decimal localizedPrice;
		public readonly string isoCurrencyCode;

		public ProductMetadata(decimal price, string currency) { localizedPrice = price; isoCurrencyCode = currency; }
	}
}
