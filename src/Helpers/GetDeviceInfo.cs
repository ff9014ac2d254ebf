/*
 * Static pass-throughs that look up the registered IGetDeviceInfo implementation with
 * DependencyService on every call and forward to it, caching nothing between calls.
 */
using Xamarin.Forms;

namespace Bubble.Helpers
{
    public static class GetDeviceInfo
    {
        // The ad SDK's interstitial.
        public static void PrepareInterstitialAd()
        {
            DependencyService.Get<IGetDeviceInfo>().PrepareInterstitialAd();
        }

        public static void ShowInterstitialAd()
        {
            DependencyService.Get<IGetDeviceInfo>().ShowInterstitialAd();
        }

        // iOS's mail composer.
        public static void SendEmail()
        {
            DependencyService.Get<IGetDeviceInfo>().SendEmail();
        }
    }
}
