namespace Bubble.Helpers
{
    // The platform features that GetDeviceInfo hands on: each platform project registers
    // its implementation with DependencyService.
    public interface IGetDeviceInfo
    {
        void PrepareInterstitialAd();
        void ShowInterstitialAd();
        void SendEmail();
    }
}
