/*
 * Lists the demo examples and opens one on request. The command receives a demo, builds a fresh
 * editing view model from it and pushes that through the navigation service.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public class DemoExamplesViewModel : ObservableObject, IDemoExamplesViewModel
    {
        private readonly INavigationService _navigationService;

        /// <summary>
        /// Each DemoViewModels property creates a new object on every access, so this list gets its
        /// own four instances.
        /// </summary>
        public ObservableCollection<IDemoViewModel> Examples { get; } = new ObservableCollection<IDemoViewModel>
        {
            DemoViewModels.OneProductForAllPersonsViewModel,
            DemoViewModels.OneManUseProductViewModel,
            DemoViewModels.BeerEditProductViewModel,
            DemoViewModels.PizzaEditProductViewModel
        };

        public DemoExamplesViewModel(INavigationService navigationService) 
        {
            _navigationService = navigationService;
            // The can-execute check rejects a null parameter.
            ShowExampleCommand = new Command<IDemoViewModel>(OnShowExample, model => model != null);
        }

        private async void OnShowExample(IDemoViewModel viewModel)
        {
            // Edit builds a new view model each time, so reopening an example starts from its
            // initial values. The cast requires the demo's factory to return an
            // IEditProductViewModel.
            await _navigationService.PushAsync((IEditProductViewModel)viewModel.Edit());
        }


        public ICommand ShowExampleCommand { get; }
    }
}
