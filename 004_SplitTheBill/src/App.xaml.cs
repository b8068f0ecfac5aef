/*
 * Builds the root navigation page, showing a welcome page on first launch (after creating demo
 * events) and the home page otherwise, and closes the current popup when the shadow is tapped. The
 * welcome view model gets a callback that replaces MainPage with a new home navigation page.
 */
using SplitTheBill.Carousel.Checks;
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL;
using SplitTheBill.ViewModels.PCL.Demo;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill
{
	public partial class App : Application
	{
		public static int ScreenHeight { get; set; }
		public static int ScreenWidth { get; set; }


		public App()
		{
			InitializeComponent();

			// InitializeComponent runs first so the header colour resource that CreateMainPage
			// reads is loaded.
			MainPage = CreateMainPage(SelectStartPage());
		}

		private NavigationPage CreateMainPage(Page page)
		{
			return new NavigationPage(page)
			{
				BarBackgroundColor = (Color)Application.Current.Resources["PrimaryHeaderColor"],
				BarTextColor = Color.White
			};
		}

		private Page SelectStartPage()
		{
			if (ApplicationContext.Instance.IsFirstLaunch)
			{
				Demos.CreateDemoEvents();
			}

			if (ApplicationContext.Instance.IsFirstLaunch)
			{
				// The callback swaps in a whole new root, so the welcome page leaves navigation
				// history.
				return new WelcomePage
				{
					ViewModel = new WelcomeViewModel(
						NavigationService.Instance,
						(page) => MainPage = CreateMainPage(CreateHomePage()))
				};
			}
			return CreateHomePage();
		}

		private static Page CreateHomePage()
		{
			return new HomePage { ViewModel = new SplitTheBillViewModel(NavigationService.Instance) };
		}

		public static IPopup CurrentPopup { get; set; }

		private void OnShadowClicked(object sender, EventArgs e)
		{
			if (CurrentPopup != null)
			{
				var visualElement = CurrentPopup as VisualElement;
				// Only a visible popup is closed and cleared; a hidden one stays set.
				if (visualElement != null && visualElement.IsVisible)
				{
					CurrentPopup.Close();
					CurrentPopup = null;
				}
			}
		}
	}
}
