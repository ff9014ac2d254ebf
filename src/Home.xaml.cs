using System;
using Bubble.Controls;
using Bubble.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Bubble
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home : ContentPage
    {
        /// <summary>
        /// While true, position messages are ignored, so the bubble and readouts stay where they
        /// were; only the pause tap changes it.
        /// </summary>
        bool isPause = false;
        public Home ()
        {
            InitializeComponent ();
        }

        protected override void OnAppearing()
        {
            Title = "Bubble leveler";
            // Subscribes on every appearance and is removed in OnDisappearing, so the page reacts
            // only while visible and never holds two subscriptions.
            MessagingCenter.Subscribe<Home, PositionEventArgs>(this, "UpdateAddress", (sender, arg) =>
            {
                if (isPause)
                {
                    return;
                }
                // sens sets how many input units move the bubble from the centre to the edge; on
                // iOS it is -1, which flips the sign of both axes and makes one unit equal half
                // the layout height.
                double sens = 9.8;
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    sens = -1;
                }
                else
                {
                    // Only off iOS are the numeric readouts updated; e.g. XValue 5 gives about
                    // 45.92, and each value is clamped to ±90.
                    var dx = 9.183673469387754 * arg.XValue;
                    var dy = 9.183673469387754 * arg.YValue;

                    if (dx > 90)
                    {
                        dx = 90;
                    }
                    if (dy > 90)
                    {
                        dy = 90;
                    }
                    if (dx < -90)
                    {
                        dx = -90;
                    }
                    if (dy < -90)
                    {
                        dy = -90;
                    }
                    lblX.Text = dx.ToString("0.##");
                    lblY.Text = dy.ToString("0.##");
                }

                // Half the layout height serves as the centre and travel radius for both axes, so
                // the layout is treated as square.
                var h = absLayout.Height / 2;
                // Example: height 300, sens 9.8 and XValue 4.9 give 150 + 75 minus half the bubble
                // width. Y is subtracted, so positive input moves the bubble up.
                var x = h + arg.XValue * (h / sens) - imgBubble.Width / 2;
                var y = h - arg.YValue * (h / sens) - imgBubble.Height / 2;

                // Clamps keep the whole bubble image inside the layout.
                if (x < 0)
                {
                    x = 0;
                }
                if (x >= absLayout.Width - imgBubble.Width)
                {
                    x = absLayout.Width - imgBubble.Width;
                }

                if (y < 0)
                {
                    y = 0;
                }
                if (y >= absLayout.Height - imgBubble.Height)
                {
                    y = absLayout.Height - imgBubble.Height;
                }

                AbsoluteLayout.SetLayoutBounds(imgBubble, new Rectangle(x, y, imgBubble.Width, imgBubble.Height));

                // The horizontal and vertical guide bubbles follow only one coordinate each,
                // pinned to the top edge and near the left edge.
                AbsoluteLayout.SetLayoutBounds(imgBubbleH, new Rectangle(x, 0, imgBubbleH.Width, imgBubbleH.Height));
                AbsoluteLayout.SetLayoutBounds(imgBubbleV, new Rectangle(-2, y, imgBubbleV.Width, imgBubbleV.Height));
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<Home, PositionEventArgs>(this, "UpdateAddress");
        }

        void TapGestureRecognizerRateME_Tapped(object sender, System.EventArgs e)
        {
            try
            {
                var uri = string.Empty;
                // Platforms other than iOS and Android open nothing.
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    uri = "https://itunes.apple.com/us/app/bubble-level-cs/idYOUR_APP_ID?action=write-review";
                }
                else if (Device.RuntimePlatform.Equals("Android"))
                {
                    uri = "https://play.google.com/store/apps/details?id=com.example.levelapp";
                }
                else
                {
                    return;
                }
                Device.OpenUri(new System.Uri(uri));
            }
            catch (System.Exception)
            {
            }
        }

        async void TapGestureOtherApps_Tapped(object sender, System.EventArgs e)
        {
            // The ad is requested before the app list page is pushed.
            GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new OtherApp { Title = "My Apps" });
        }

        void TapGesturePause_Tapped(object sender, EventArgs e)
        {
            // The icon shows the action the next tap will take: play while paused, pause while
            // running.
            isPause = !isPause;
            if (isPause)
            {
                imgPause.Source = ImageSource.FromFile("play.png");
            }
            else
            {
                imgPause.Source = ImageSource.FromFile("pause.png");
            }
        }

        void TapGestureFeedback_Tapped(object sender, EventArgs e)
        {
            // iOS goes through the platform helper; other platforms open a mailto link with a
            // preset subject and body.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                GetDeviceInfo.SendEmail();
            }
            else
            {
                var email = "feedback@levelapp.example";
                Device.OpenUri(new System.Uri("mailto:" + email + "?subject=Bubble Level feedback&body= Type your feedback/Suggestion ."));
            }
        }
    }
}
