/*
 * A completed purchase's product ID, with FinishPurchase to conclude it.
 */
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		string ProductId { get; }

		void FinishPurchase();
	}
}
