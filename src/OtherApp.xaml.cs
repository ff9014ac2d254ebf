/*
 * An XAML-compiled page whose constructor only loads its markup through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Bubble
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherApp : ContentPage
    {
        public OtherApp ()
        {
            InitializeComponent ();
        }
    }
}
