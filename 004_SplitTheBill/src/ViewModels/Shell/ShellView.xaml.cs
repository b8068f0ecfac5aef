using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SplitTheBill.ViewModels.Base;
using SplitTheBill.ViewModels.Shell;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.Resolver;

namespace SplitTheBill.ViewModels.Shell
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShellView : ContentPage
	{
		public ShellView()
		{
			// The view model is bound before InitializeComponent so bindings resolve on first
			// load; a failed cast yields null and the next calls throw.
			ShellViewModel viewModel = ViewModelResolver.Resolve<ShellViewModel>() as ShellViewModel;
            BindingContext = viewModel;
			InitializeComponent();
			viewModel.SetContentContainer(ContentContainer);
			InvalidateSize();
		}

		/// <summary>
		/// Tapping the popup overlay dismisses the bar through the bound view model's HideBar
		/// command.
		/// </summary>
		void OnShadowClicked (object sender, EventArgs args) {
			((ShellViewModel)this.BindingContext).HideBar.Execute(null);
        }
    }
}
