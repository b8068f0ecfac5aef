/*
 * Shows a check's products and opens two slide-in popups: one for choosing who paid and one for
 * editing a product. Each popup starts just below the screen and is animated up to a shared
 * on-screen rectangle. Popups open on a button click, a product tap, an add-product click, the
 * view model's AskWhoPaid event, or a change to CurrentEditProductViewModel on the products view
 * model. Each opening sets App.CurrentPopup and shows the shadow before the 400 ms animation. Mic
 * button presses and releases go to a voice handler that also follows the page's appearing and
 * disappearing.
 */
using System;
using System.ComponentModel;
using SplitTheBill.Carousel.Checks.Products.VoiceButtons;
using SplitTheBill.Converters;
using SplitTheBill.ViewModels.PCL.Checks;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditCheckPage : BaseContentPage<EditCheckViewModel>
	{
	    /// <summary>
	    /// Starts 60 units above the top and is one unit larger than the screen each way. The
	    /// constructor's hidden bounds have the same size but start at ScreenHeight + 1, so opening
	    /// a popup is a vertical slide only.
	    /// </summary>
	    private readonly Rectangle _visiblePopupRectangle = new Rectangle(new Point(0, -60), 
	        new Size(App.ScreenWidth + 1, App.ScreenHeight + 1));

		public EditCheckPage ()
		{
            InitializeComponent ();
            ProductsListView.ItemTemplate = new DataTemplate(LoadDataTemplate);

		    // The lambda reads the voice view model at call time, so the handler sees whichever
		    // view model is bound then, or null before binding.
		    VoiceRecordHandler = VoiceRecordHandlerFactory.Create(xMicButton, () => ViewModel?.VoiceViewModel);

            AbsoluteLayout.SetLayoutBounds(WhoPaidPopupGrid,
                new Rectangle(0, App.ScreenHeight + 1, App.ScreenWidth + 1, App.ScreenHeight + 1));
            AbsoluteLayout.SetLayoutBounds(EditProductPopup,
                new Rectangle(0, App.ScreenHeight + 1, App.ScreenWidth + 1, App.ScreenHeight + 1));
        }

	    protected override void OnAppearing()
	    {
	        base.OnAppearing();
	        // The list's height follows Products.Count through ListViewHeightConverter, with 50
	        // passed as the converter parameter.
	        ProductsListView.SetBinding(HeightRequestProperty,
	            new Binding("Products.Count", BindingMode.OneWay, ListViewHeightConverter.Instance, 50));
            
	        VoiceRecordHandler.OnAppearing();

            // Paired with the removal in OnDisappearing, so each appearance adds one handler and
            // each disappearance removes it.
            if (BindingContext is EditCheckViewModel vm)
                vm.AskWhoPaid += OnAskWhoPaid;
	    }

	    protected override void OnDisappearing()
	    {
	        if (BindingContext is EditCheckViewModel vm)
	            vm.AskWhoPaid -= OnAskWhoPaid;
	        VoiceRecordHandler.OnDisappearing();
	        base.OnDisappearing();
	    }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Only a products view model that raises PropertyChanged is watched.
            if (ViewModel?.ProductsViewModel is INotifyPropertyChanged products)
                products.PropertyChanged += OnProductsPropertyChanged;
        }

        /// <summary>
        /// A product given to edit from elsewhere, such as the voice result's Edit, opens the editor
        /// as a tap on a product does.
        /// </summary>
        private async void OnProductsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property are ignored.
            if (e.PropertyName != nameof(IProductsViewModel.CurrentEditProductViewModel))
                return;
            App.CurrentPopup = EditProductPopup;
            IsPopupShadowVisible = true;
            await EditProductPopup.LayoutTo(_visiblePopupRectangle, 400, Easing.BounceIn);
        }

        private async void OnAskWhoPaid()
        {
            App.CurrentPopup = WhoPaidPopupGrid;
            IsPopupShadowVisible = true;
            await WhoPaidPopupGrid.LayoutTo(_visiblePopupRectangle, 400, Easing.BounceIn);
        }
        
        private IVoiceRecordHandler VoiceRecordHandler { get; }

        private void OnVoiceCommandPressed(object sender, EventArgs e)
        {
            VoiceRecordHandler.OnVoiceCommandPressed();
        }

        private void OnVoiceCommandReleased(object sender, EventArgs e)
        {
            VoiceRecordHandler.OnReleaseVoiceCommand();
        }
        private async void OnWhoPaidButtonClicked(object sender, EventArgs e)
        {
            App.CurrentPopup = WhoPaidPopupGrid;
            IsPopupShadowVisible = true;
            await WhoPaidPopupGrid.LayoutTo(_visiblePopupRectangle, 400, Easing.BounceIn);
        }
        
        private async void OnAddProductClicked(object sender, EventArgs e)
	    {
	        // With no products view model or no command, nothing runs and no popup opens.
	        var cmd = ViewModel?.ProductsViewModel?.AddProductCommand;
	        if (cmd == null)
	            return;
	        // The command runs before the popup slides in.
	        cmd.Execute(null);
	        App.CurrentPopup = EditProductPopup;
	        IsPopupShadowVisible = true;
	        await EditProductPopup.LayoutTo(_visiblePopupRectangle, 400, Easing.BounceIn);
	    }

	    private async void OnProductTapped(object sender, ItemTappedEventArgs e)
	    {
	        // Tapped items that are not an IProductViewModel are ignored.
	        var productViewModel = e.Item as IProductViewModel;
	        var productsViewModel = ViewModel?.ProductsViewModel;
	        if (productsViewModel == null || productViewModel == null)
	            return;

	        productsViewModel.EditProductCommand.Execute(productViewModel);
	        App.CurrentPopup = EditProductPopup;
	        IsPopupShadowVisible = true;
	        await EditProductPopup.LayoutTo(_visiblePopupRectangle, 400, Easing.BounceIn);
	    }
	}
}
