// Stands in for the platform's billing store: knows its price list and answers every purchase unpaid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class LocalStore : IStoreController, IExtensionProvider
	{
		public const string Currency = "USD";
		public static readonly Dictionary<string, decimal> Prices = new Dictionary<string, decimal> { { "noads", 1.99m } };

		readonly IStoreListener _listener;

		public ProductCollection products { get; private set; }

		public LocalStore(IStoreListener listener, List<ProductDefinition> definitions)
		{
			_listener = listener;
			List<Product> all = new List<Product>();
			foreach (ProductDefinition d in definitions)
			{
				decimal price;
				Prices.TryGetValue(d.id, out price);
				all.Add(new Product(d, new ProductMetadata(price, Currency)));
			}
			products = new ProductCollection(all);
		}

		/// <summary>
		/// Unlike a real store, which runs the payment flow, every purchase here fails at once as
		/// PaymentDeclined.
		/// </summary>
		public void InitiatePurchase(Product product) { _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); }
	}
}
