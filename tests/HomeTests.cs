/*
 * Drives the real App through Phone. Each test starts a Phone that writes into output, feeds it
 * readings, taps and back presses through Do, and checks either everything printed or Screen's
 * text for the top page. xUnit builds a new class instance per test, so output starts empty each
 * time, but a test that calls Start twice collects both phones' prints.
 */
using System.IO;
using System.Linq;
using Bubble;
using Bubble.Controls;
using Bubble.Stubs;
using Xamarin.Forms;
using Xunit;

// Device.PlatformServices is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HomeTests
{
    readonly StringWriter output = new StringWriter();

    Phone Start(string platform = "Android") => new Phone(platform, output);

    [Fact]
    public void StartOpensHomeInANavigationPageAndPreparesTheInterstitialOnce()
    {
        var page = Assert.IsType<NavigationPage>(Start().App.MainPage);

        Assert.IsType<Home>(page.CurrentPage);
        Assert.Equal("Bubble leveler", page.CurrentPage.Title);
        Assert.Equal(Color.White, page.BarTextColor);
        Assert.Equal(Color.FromHex("#FF9800"), page.BackgroundColor);
        // Assert.Single with a value demands exactly one matching line, so the interstitial is
        // prepared once at startup.
        Assert.Single(output.ToString().Split('\n'), "ad: interstitial prepared");
    }

    [Fact]
    public void HomeOpensWithTheBannerOnTopAndTheAdLoader()
    {
        var home = ((NavigationPage)Start().App.MainPage).CurrentPage;

        Assert.Equal(0, Grid.GetRow(home.Descendants().OfType<AdMobView>().Single()));
        Assert.Single(home.Descendants().OfType<AdLoaderCtl>());
    }

    // Level: 9.8 is 90 degrees; the bubble centres at 90 in its 180 square, bars on their own axis.
    [Fact]
    public void ReadingMovesTheBubbleAndShowsTheAngles()
    {
        var phone = Start();
        // 4.9/9.8*90 = 45 and -2/9.8*90 ≈ -18.37; the bubble's left is 77.5 + 45 = 122.5 and its
        // top 77.5 + 18.37 = 95.87, so a negative Y reading moves it down.
        phone.Do("4.9 -2");

        var screen = phone.Screen();
        Assert.Contains("label: 45\nlabel: Y \nlabel: -18.37\n", screen);
        Assert.Contains("image: smallpoint.png 122.5,95.87 25x25", screen);
        Assert.Contains("image: halfcircle.png 122.5,0 25x13", screen);
        Assert.Contains("image: halfcirclev.png -2,95.87 13x25", screen);
    }

    [Fact]
    public void ReadingsPastTheEdgeClampTheAnglesAndKeepTheBubbleInside()
    {
        var phone = Start();
        // Both angles clamp to ±90, and the bubble's corner stops at 180 - 25 = 155 or at 0.
        phone.Do("20 -20");

        Assert.Contains("label: 90\nlabel: Y \nlabel: -90\n", phone.Screen());
        Assert.Contains("image: smallpoint.png 155,155 25x25", phone.Screen());
        phone.Do("-20 20");
        Assert.Contains("label: -90\nlabel: Y \nlabel: 90\n", phone.Screen());
        Assert.Contains("image: smallpoint.png 0,0 25x25", phone.Screen());

        // A bubble taller than wide keeps its shape and stops at the bottom edge.
        phone = Start();
        ((NavigationPage)phone.App.MainPage).CurrentPage.FindByName<Image>("imgBubble").WidthRequest = 15;
        // The left edge now stops at 180 - 15 = 165 while the top still stops at 155.
        phone.Do("20 -20");
        Assert.Contains("image: smallpoint.png 165,155 15x25", phone.Screen());
    }

    [Fact]
    public void OnIOSTheBubbleMovesTheOtherWayAndTheAnglesStay()
    {
        var phone = Start("iOS");
        // The bubble lands 45 points left of and 45 below its centred 77.5 (at 32.5, 122.5), the
        // reverse of Android, yet both labels still read 0.
        phone.Do("0.5 0.5");

        Assert.Contains("label: 0\nlabel: Y \nlabel: 0\n", phone.Screen());
        Assert.Contains("image: smallpoint.png 32.5,122.5 25x25", phone.Screen());
    }

    [Fact]
    public void PauseFreezesTheLevelUntilPlay()
    {
        var phone = Start();
        phone.Do("tap pause.png");
        // While paused, the reading is ignored and the button's image swaps to play.png.
        phone.Do("4.9 4.9");

        Assert.Contains("image: play.png", phone.Screen());
        Assert.Contains("label: 0\nlabel: Y \nlabel: 0\n", phone.Screen());
        phone.Do("tap play.png");
        phone.Do("4.9 4.9");
        Assert.Contains("image: pause.png", phone.Screen());
        Assert.Contains("label: 45\nlabel: Y \nlabel: 45\n", phone.Screen());
    }

    // What a tap printed besides the screen.
    string Tap(string platform, string file)
    {
        var phone = Start(platform);
        // Clearing after Start drops the startup prints, and removing the reprinted screen leaves
        // only what the tap itself wrote.
        output.GetStringBuilder().Clear();
        phone.Do("tap " + file);
        return output.ToString().Replace(phone.Screen(), "");
    }

    [Theory]
    [InlineData("Android", "open https://play.google.com/store/apps/details?id=com.example.levelapp\n")]
    [InlineData("iOS", "open https://itunes.apple.com/us/app/bubble-level-cs/idYOUR_APP_ID?action=write-review\n")]
    [InlineData("UWP", "")]
    public void RateOpensTheStoreReviewPageOfThePlatform(string platform, string opened)
    {
        Assert.Equal(opened, Tap(platform, "like.png"));
    }

    [Theory]
    [InlineData("Android", "open mailto:feedback@levelapp.example?subject=Bubble Level feedback&body= Type your feedback/Suggestion .\n")]
    [InlineData("iOS", "mail: composer opened\n")]
    public void FeedbackOpensMailOrTheIOSComposer(string platform, string opened)
    {
        // On iOS the tap goes through IGetDeviceInfo.SendEmail instead of opening a mail address.
        Assert.Equal(opened, Tap(platform, "email.png"));
    }

    [Fact]
    public void MoreAppsShowsTheInterstitialThenMyAppsAndHomeWaitsForBack()
    {
        var phone = Start();
        output.GetStringBuilder().Clear();
        phone.Do("tap moreapp.png");

        Assert.StartsWith("ad: interstitial shown\ntitle: My Apps\n", output.ToString());
        // A reading sent while My Apps is on top leaves Home's labels at 0 once back returns to
        // it; readings after that move them again.
        phone.Do("4.9 4.9");
        phone.Do("back");
        Assert.Contains("title: Bubble leveler\n", phone.Screen());
        Assert.Contains("label: 0\nlabel: Y \nlabel: 0\n", phone.Screen());
        phone.Do("4.9 4.9");
        Assert.Contains("label: 45\nlabel: Y \nlabel: 45\n", phone.Screen());
    }
}
