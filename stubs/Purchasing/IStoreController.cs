// Stands in for Unity IAP's IStoreController and IExtensionProvider: the initialized store.
namespace UnityEngine.Purchasing
{
	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
	}
}
