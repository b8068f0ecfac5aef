namespace SplitTheBill.Carousel.Checks {

    public partial class EditCheckPage {
    }
}
