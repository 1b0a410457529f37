// Stands in for Unity IAP's IPurchasingModule: a store back end the builder is made with.
namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule
	{
	}
}
