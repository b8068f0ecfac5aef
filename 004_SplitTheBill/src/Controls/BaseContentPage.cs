/*
 * Base for pages tied to a view model. The constructor applies the
 * "SecondDesignPageLayoutTemplate" control template from the application resources and hides the
 * navigation bar. Bindable properties carry the header text, the back, save, add and settings
 * commands, error state, ad-banner and popup-shadow visibility to the template. The page records
 * the navigation stack depth the first time it appears. When it later disappears, it compares the
 * current depth with that baseline and disposes a disposable view model on a background task only
 * when none of the guarding conditions apply.
 */
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL;
using SplitTheBill.ViewModels.PCL.Core;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public abstract class BaseContentPage<T> : ViewModelPage<T> where T : IViewModel
	{
		/// <summary>
		/// Every property here registers BaseContentPage&lt;IViewModel&gt; as its declaring type,
		/// whatever T the subclass uses.
		/// </summary>
		public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText),
			typeof(string),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: "",
			defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Defaults to the shared BackCommand.Instance, so pages get back behaviour without binding
		/// anything.
		/// </summary>
		public static readonly BindableProperty BackCommandProperty = BindableProperty.Create(nameof(BackCommand),
			typeof(ICommand),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: SplitTheBill.Controls.BackCommand.Instance,
			defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Null by default, so a page has no save command until one is set or bound.
		/// </summary>
		public static readonly BindableProperty SaveCommandProperty = BindableProperty.Create(nameof(SaveCommand),
			typeof(ICommand),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty AddCommandProperty = BindableProperty.Create(nameof(AddCommand),
			typeof(ICommand),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty SettingsCommandProperty = BindableProperty.Create(nameof(SettingsCommand),
			typeof(ICommand),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: SplitTheBill.Controls.SettingsCommand.Instance,
			defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Defaults to EmptyErrorToolTipViewModel.Instance rather than null, so template bindings
		/// have an object to read when no error is set.
		/// </summary>
		public static readonly BindableProperty ErrorViewModelProperty = BindableProperty.Create(nameof(ErrorViewModel),
			typeof(IErrorViewModel),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: EmptyErrorToolTipViewModel.Instance,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty ShowAdBannerProperty = BindableProperty.Create(nameof(ShowAdBanner),
			typeof(bool),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: true,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty IsPopupShadowVisibleProperty = BindableProperty.Create(nameof(IsPopupShadowVisible),
			typeof(bool),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty IsCreatingItemProperty = BindableProperty.Create(nameof(IsCreatingItem),
			typeof(bool),
			typeof(BaseContentPage<IViewModel>),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Stack depth captured on first appearance; stays null until OnAppearing runs.
		/// </summary>
		private int? _navigationStackCount = null;

		protected BaseContentPage()
		{
			// The key must exist in the application resources, or the lookup fails while the page
			// is being built.
			ControlTemplate = (ControlTemplate)Application.Current.Resources["SecondDesignPageLayoutTemplate"];
			NavigationPage.SetHasNavigationBar(this, false);
		}

		public string HeaderText
		{
			get { return (string)GetValue(HeaderTextProperty); }
			set { SetValue(HeaderTextProperty, value); }
		}

		public ICommand BackCommand
		{
			get { return (ICommand)GetValue(BackCommandProperty); }
			set { SetValue(BackCommandProperty, value); }
		}

		public ICommand SaveCommand
		{
			get { return (ICommand)GetValue(SaveCommandProperty); }
			set { SetValue(SaveCommandProperty, value); }
		}

		public ICommand SettingsCommand
		{
			get { return (ICommand)GetValue(SettingsCommandProperty); }
			set { SetValue(SettingsCommandProperty, value); }
		}

		public ICommand AddCommand
		{
			get { return (ICommand)GetValue(AddCommandProperty); }
			set { SetValue(AddCommandProperty, value); }
		}

		public IErrorViewModel ErrorViewModel
		{
			get { return (IErrorViewModel)GetValue(ErrorViewModelProperty); }
			set { SetValue(ErrorViewModelProperty, value); }
		}

		public bool ShowAdBanner
		{
			get { return (bool)GetValue(ShowAdBannerProperty); }
			set { SetValue(ShowAdBannerProperty, value); }
		}

		public bool IsPopupShadowVisible
		{
			get { return (bool)GetValue(IsPopupShadowVisibleProperty); }
			set { SetValue(IsPopupShadowVisibleProperty, value); }
		}

		public bool IsCreatingItem
		{
			get { return (bool)GetValue(IsCreatingItemProperty); }
			set { SetValue(IsCreatingItemProperty, value); }
		}

		/// <summary>
		/// Set to false to keep the view model alive after the page leaves the screen.
		/// </summary>
		public bool IsNeedDisposeAfterDisappearing { get; set; } = true;

		protected override void OnAppearing()
		{
			base.OnAppearing();

			ApplicationContext.Instance.IsExternalPageShown = false;

			// Only the first appearance sets the baseline, so returning to this page after a page
			// above it is popped leaves the recorded depth unchanged.
			if (_navigationStackCount == null)
			{
				_navigationStackCount = Navigation.NavigationStack.Count;
			}
		}

		protected override void OnDisappearing()
		{
			// Depth at the moment this page stops being visible, read before the base call, and
			// compared with the baseline below.
			int navigationStackCount = this.Navigation.NavigationStack.Count;

			base.OnDisappearing();

			// Pausing the app or showing an external page hides this page without leaving it, so
			// the view model must survive.
			if (ApplicationContext.Instance.IsPausing || ApplicationContext.Instance.IsExternalPageShown)
			{
				return;
			}

			// An open modal only covers this page, so nothing is disposed.
			if (Navigation.ModalStack.Any() || NavigationService.Instance.ModalStackCount != 0)
			{
				return;
			}

			if (!IsNeedDisposeAfterDisappearing)
			{
				return;
			}

			// Example: baseline 2, current 3 means a page was pushed on top and this one is still
			// in the stack, so it returns; current 2 or less means this page was popped. A null
			// baseline makes the comparison false, so disposal proceeds.
			if (_navigationStackCount < navigationStackCount)
			{
				return;
			}

			var disposable = ViewModel as IDisposable;

			if (disposable != null)
			{
				// Dispose runs on a background task that is not awaited, so disappearing never
				// waits for it.
				Task.Factory.StartNew(() => disposable.Dispose());
			}
		}
	}
}
