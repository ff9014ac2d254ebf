/*
 * Starts the Xamarin.Forms app by wrapping Home in a navigation stack with a white-text orange
 * bar, and on start has GetDeviceInfo prepare an interstitial ad; sleep and resume do nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Bubble.Helpers;

namespace Bubble
{
    public partial class App : Application
    {
        public App()
        {
            // Loads the XAML markup paired with this partial class before the main page is built.
            InitializeComponent();

            MainPage = new NavigationPage(new Bubble.Home())
            {
                BarTextColor = Color.White,
                BackgroundColor = Color.FromHex("#FF9800")
            };

        }

        protected override void OnStart()
        {
            GetDeviceInfo.PrepareInterstitialAd();
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
