// Stands in for Unity IAP's ProductCollection.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ProductCollection
	{
		readonly List<Product> _all;

		public ProductCollection(List<Product> all) { _all = all; }

		/// <summary>
		/// Matches the product id only, unlike Unity IAP, which also tries store-specific ids.
		/// </summary>
		public Product WithID(string id) { return _all.Find(p => p.definition.id == id); }
	}
}
