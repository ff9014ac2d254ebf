// Stand-in for Xamarin.Forms' Android/iOS platform services and the phone's screen: what
// Forms.Init would set up on a phone.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Bubble.Stubs
{
    public class PlatformServices : IPlatformServices
    {
        readonly TextWriter output;

        public PlatformServices(string runtimePlatform, TextWriter output)
        {
            RuntimePlatform = runtimePlatform;
            this.output = output;
        }

        // What Forms.Init does on a phone.
        public static void Init(string runtimePlatform, TextWriter output)
        {
            Device.PlatformServices = new PlatformServices(runtimePlatform, output);
            Device.Info = new Screen();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
        }

        public string RuntimePlatform { get; }

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public bool IsInvokeRequired => false;

        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public void OpenUriAction(Uri uri) => output.WriteLine("open " + uri);

        // Android's sizes in points: Default, Micro, Small, Medium, Large, Body, Header, Title, Subtitle, Caption.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            new double[] { 14, 10, 14, 17, 22, 16, 96, 24, 16, 12 }[(int)size];

        // A renderer measures its native view; here that is the size the view asks for.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(Math.Max(0, view.WidthRequest), Math.Max(0, view.HeightRequest)));

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
    }

    // A phone-sized screen: 360×640 points at 3 pixels a point.
    public class Screen : DeviceInfo
    {
        public override double ScalingFactor => 3;
        public override Size ScaledScreenSize => new Size(360, 640);
        public override Size PixelScreenSize => new Size(360 * ScalingFactor, 640 * ScalingFactor);
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
