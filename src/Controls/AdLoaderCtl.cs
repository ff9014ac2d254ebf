using Xamarin.Forms;

namespace Bubble.Controls
{
    // The ad loader: the platform's ad code draws it.
    public class AdLoaderCtl : View
    {
    }
}
