using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Events;
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// A page for a view model of type T; setting the view model makes it the binding context.
	/// </summary>
	public class ViewModelPage<T> : ContentPage, IViewFor<T>
	{
		private T _viewModel;

		public T ViewModel
		{
			get => _viewModel;
			set
			{
				_viewModel = value;
				BindingContext = value;
			}
		}

		/// <summary>
		/// A page removed from navigation by other means than its close command, such as the back
		/// button or a pop to the root, saves its view model implicitly.
		/// </summary>
		protected override void OnParentSet()
		{
			base.OnParentSet();
			if (Parent == null)
			{
				(ViewModel as ISaveViewModel)?.OnClosePage();
			}
		}

		/// <summary>
		/// View models that prevent back navigation keep the page open on the back button.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			return ViewModel is IPreventBackPressedNavigation || base.OnBackButtonPressed();
		}
	}
}
