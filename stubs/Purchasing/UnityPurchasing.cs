// Stands in for Unity IAP's UnityPurchasing: initializes the local store at once with the builder's products.
namespace UnityEngine.Purchasing
{
	public abstract class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			LocalStore store = new LocalStore(listener, builder.products);
			listener.OnInitialized(store, store);
		}
	}
}
