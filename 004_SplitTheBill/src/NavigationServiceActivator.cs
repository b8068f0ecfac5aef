/*
 * Fills the shared NavigationService instance with view-model-to-page pairs. It first hands the
 * given assembly to RegisterViewModels, then adds explicit pairs whose page types come from the
 * Carousel namespaces. Several view model types, including interfaces, point at the same page or
 * popup, so navigation by any of them reaches one screen.
 */
using System.Reflection;
using SplitTheBill.ViewModels.Navigation;



namespace SplitTheBill
{
    public static class NavigationServiceActivator
    {
        /// <summary>
        /// The assembly is used only by RegisterViewModels; the explicit pairs below are fixed and
        /// do not depend on it.
        /// </summary>
        public static void RegisterNavigationViewModels(Assembly assembly)
        {

            NavigationService.Instance.RegisterViewModels(assembly);

            NavigationService.Instance.Register(typeof(ViewModels.PCL.Carousel.Persons.PersonViewModel), typeof(Carousel.Persons.EditPersonPage));

            NavigationService.Instance.Register(typeof(ViewModels.PCL.Checks.EditCheckViewModel), typeof(Carousel.Checks.EditCheckPage));

            // The interface, the concrete view model and the demo view model all open
            // EditProductPage.
            NavigationService.Instance.Register(typeof(ViewModels.PCL.Checks.Products.IEditProductViewModel), typeof(Carousel.Checks.Products.EditProductPage));
            NavigationService.Instance.Register(typeof(ViewModels.PCL.Checks.Products.EditProductViewModel), typeof(Carousel.Checks.Products.EditProductPage));
            NavigationService.Instance.Register(typeof(ViewModels.PCL.Demo.DemoEditProductViewModel), typeof(Carousel.Checks.Products.EditProductPage));

            // As with products, both the interface and its implementation map to the same popup.
            NavigationService.Instance.Register(typeof(ViewModels.PCL.Checks.Products.IVoiceCommandResultViewModel), typeof(Carousel.Checks.Products.VoiceCommandResultPopup));
            NavigationService.Instance.Register(typeof(ViewModels.PCL.Checks.Products.VoiceCommandResultViewModel), typeof(Carousel.Checks.Products.VoiceCommandResultPopup));

            // Each voice command help view model gets its own page.
            NavigationService.Instance.Register(typeof(ViewModels.PCL.Checks.Products.VoiceCommandHelpTutorialViewModel), typeof(Carousel.Checks.Products.VoiceCommandHelpTutorialPage));
            NavigationService.Instance.Register(typeof(ViewModels.PCL.Checks.Products.VoiceCommandHelpViewModel), typeof(Carousel.Checks.Products.VoiceCommandHelpPage));
            NavigationService.Instance.Register(typeof(ViewModels.PCL.Checks.Products.VoiceCommandHelpItemViewModel), typeof(Carousel.Checks.Products.VoiceCommandHelpItemPage));
        }
    }
}
