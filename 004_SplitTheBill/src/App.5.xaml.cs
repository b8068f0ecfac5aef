using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.Shell;
using SplitTheBill.ViewModels.Resolver;
using SplitTheBill.Infrastructure;
using System.Resources;

namespace SplitTheBill
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class App : Application
	{
		public App()
		{
			InitializeComponent();
		}

        protected override void OnStart ()
        {
			// Theme values are stored on the shared ApplicationContext singleton before any page
			// exists, so views built afterwards read these colours rather than defaults.
			ApplicationContext appContext =  ApplicationContext.Instance;

            appContext.BackgroundColor = System.Drawing.Color.White;
            appContext.PrimaryColor = System.Drawing.Color.FromArgb(55, 90, 190);
            appContext.PrimaryColorLight = System.Drawing.Color.FromArgb(94, 121, 203);
            appContext.PrimaryDarkColor = System.Drawing.Color.FromArgb(30, 33, 67);
            appContext.PrimaryTextColor = System.Drawing.Color.FromArgb(209, 213, 231);
            appContext.PrimarySelectedColor = System.Drawing.Color.FromArgb(145, 158, 194);
            // The close command delegates to CloseApplication, which currently does nothing when
            // invoked.
            appContext.CloseCommand = new DelegateCommand(CloseApplication);

			// MainPage is set in OnStart rather than the constructor, so the shell appears only
			// after the theme and close command are in place.
			ShellView content = new ShellView();
			MainPage = content;
		}

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {

        }

		private void CloseApplication()
		{

        }
    }
}
