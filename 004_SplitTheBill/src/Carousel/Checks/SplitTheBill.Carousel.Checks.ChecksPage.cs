/*
 * Xamarin.Forms content view that builds its declared layout when constructed.
 */
namespace SplitTheBill.Carousel.Checks {
    
    
    public partial class ChecksPage : global::Xamarin.Forms.ContentView {
        
        public ChecksPage() {
            // Loads the view's XAML-declared content.
            this.InitializeComponent();
        }
    }
}
