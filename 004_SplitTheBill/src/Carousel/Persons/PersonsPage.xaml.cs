using Xamarin.Forms;

namespace SplitTheBill.Carousel.Persons
{
	///<summary>
	/// A content view for the carousel page that represents the persons page.
	///</summary>
	public partial class PersonsPage
		:ContentView
	{
		/// <summary>
		/// Layout, bindings and row actions are all defined in PersonsPage.xaml.
		/// </summary>
		public PersonsPage()
		{
			InitializeComponent();
		}
	}
}
