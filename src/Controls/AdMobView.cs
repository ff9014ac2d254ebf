using Xamarin.Forms;

namespace Bubble.Controls
{
    // The banner ad: the platform's ad code draws it.
    public class AdMobView : View
    {
    }
}
