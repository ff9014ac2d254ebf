// Stand-in for the phone's platform host (Xamarin.Forms' Android/iOS platform and its
// renderers, the accelerometer and the touch screen): it starts the real App and drives it.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Bubble.Helpers;
using Xamarin.Forms;

namespace Bubble.Stubs
{
    public class Phone
    {
        readonly TextWriter output;
        Page shown;

        public Phone(string runtimePlatform, TextWriter output)
        {
            this.output = output;
            PlatformServices.Init(runtimePlatform, output);
            DependencyService.RegisterSingleton<IGetDeviceInfo>(new DeviceFeatures(output));
            App = new App();
            App.SendStart();
            Show();
        }

        public App App { get; }

        Page Top => ((NavigationPage)App.MainPage).CurrentPage;

        // One line of input: "X Y" (an accelerometer reading), "tap FILE" or "back".
        public void Do(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "tap")
            {
                var image = Top.Descendants().OfType<Image>().First(i => (i.Source as FileImageSource)?.File == words[1]);
                image.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(image);
            }
            else if (words.Length == 1 && words[0] == "back")
            {
                App.MainPage.SendBackButtonPressed();
            }
            else
            {
                var home = App.MainPage.Descendants().OfType<Home>().First();
                MessagingCenter.Send(home, "UpdateAddress", new PositionEventArgs
                {
                    XValue = double.Parse(words[0], CultureInfo.InvariantCulture),
                    YValue = double.Parse(words[1], CultureInfo.InvariantCulture)
                });
            }
            Show();
        }

        // Enables and lays out the page tree as renderers do, tells the pages when the top
        // one changes, and prints the screen.
        void Show()
        {
            foreach (var element in App.MainPage.Descendants().OfType<VisualElement>().Prepend(App.MainPage))
            {
                element.IsPlatformEnabled = true;
            }
            App.MainPage.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
            if (Top != shown)
            {
                shown?.SendDisappearing();
                shown = Top;
                shown.SendAppearing();
            }
            output.Write(Screen());
        }

        // The top page's title, each label's text, and each image's file and position.
        public string Screen()
        {
            var screen = new StringBuilder("title: " + Top.Title + "\n");
            foreach (var element in Top.Descendants())
            {
                if (element is Label label)
                {
                    screen.Append("label: " + label.Text + "\n");
                }
                else if (element is Image image)
                {
                    var file = ((FileImageSource)image.Source).File;
                    var drawn = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", file)) ? "" : " (missing)";
                    var b = image.Bounds;
                    screen.Append($"image: {file}{drawn} {b.X:0.##},{b.Y:0.##} {b.Width:0.##}x{b.Height:0.##}\n");
                }
            }
            return screen.ToString();
        }
    }
}
