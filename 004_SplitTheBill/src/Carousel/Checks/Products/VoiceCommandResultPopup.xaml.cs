/*
 * Shows a voice command result page and forwards the page's appearing and disappearing, plus the
 * mic button's press and release, to a voice record handler. The handler is built from MicButton
 * and a delegate that reads the current view model's VoiceViewModel.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SplitTheBill.Carousel.Checks.Products.VoiceButtons;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Products;

namespace SplitTheBill.Carousel.Checks.Products
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VoiceCommandResultPopup : ContentPage, IViewFor<VoiceCommandResultViewModel>
	{       
        private VoiceCommandResultViewModel _viewModel;

        private IVoiceRecordHandler VoiceRecordHandler { get; }
		
		public VoiceCommandResultViewModel ViewModel
        {
            get { return _viewModel; } 
            set
            {
                _viewModel = value;
                // Setting the view model also sets BindingContext, so XAML bindings follow each
                // new assignment.
                BindingContext = _viewModel;
            }
        }

	    public VoiceCommandResultPopup ()
	    {
	        InitializeComponent();
            // InitializeComponent must run first so that MicButton exists. The lambda reads
            // ViewModel on each call, so it picks up a view model assigned later and yields null
            // while none is set.
            VoiceRecordHandler = VoiceRecordHandlerFactory.Create(MicButton, () => ViewModel?.VoiceViewModel);
        }
        
        #region View lifecycle

	    protected override void OnAppearing()
	    {
            base.OnAppearing();

            VoiceRecordHandler.OnAppearing();
        }
	    
	    protected override void OnDisappearing()
	    {
            // The handler is notified before the base call, the reverse of the order in
            // OnAppearing.
            VoiceRecordHandler.OnDisappearing();

            base.OnDisappearing();
        }

	    #endregion
        
        private void OnVoiceCommandPressed(object sender, EventArgs e)
	    {
	        VoiceRecordHandler.OnVoiceCommandPressed();
	    }

	    private void OnVoiceCommandReleased(object sender, EventArgs e)
	    {
	        VoiceRecordHandler.OnReleaseVoiceCommand();
	    }
	}
}
