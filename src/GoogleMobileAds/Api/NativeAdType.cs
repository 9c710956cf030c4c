/*
 * Native ad kinds; CustomTemplate, value zero, is the sole member.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate = 0,
	}
}
