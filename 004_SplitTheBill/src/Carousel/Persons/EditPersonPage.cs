/*
 * Partial page class bound to PersonViewModel through its generic base page; construction only
 * initializes its components.
 */
namespace SplitTheBill.Carousel.Persons {
    /// <summary>
    /// Класс EditPersonPage.
    /// </summary>
    public partial class EditPersonPage : global::SplitTheBill.Controls.BaseContentPage<global::SplitTheBill.ViewModels.PCL.Carousel.Persons.PersonViewModel> {
        
        public EditPersonPage() {
            // Creates the components defined in the other half of this partial class.
            this.InitializeComponent();
        }
    }
}
