// Stand-in for the ad SDK's interstitial and iOS's mail composer: each prints what it does.
using System.IO;
using Bubble.Helpers;

namespace Bubble.Stubs
{
    public class DeviceFeatures : IGetDeviceInfo
    {
        readonly TextWriter output;

        public DeviceFeatures(TextWriter output)
        {
            this.output = output;
        }

        public void PrepareInterstitialAd() => output.WriteLine("ad: interstitial prepared");

        public void ShowInterstitialAd() => output.WriteLine("ad: interstitial shown");

        public void SendEmail() => output.WriteLine("mail: composer opened");
    }
}
