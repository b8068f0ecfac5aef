using System.Threading.Tasks;

namespace SplitTheBill.ViewModels.Navigation
{
    /// <summary>
    /// Opens the page registered for a view model and closes pages.
    /// </summary>
    public interface INavigationService
    {
        Task PushAsync<T>(T viewModel) where T : IViewModel;
        Task PushModalAsync<T>(T viewModel) where T : IViewModel;
        Task PopAsync();
        Task PopModalAsync();
        Task PopToRootAsync(bool animated);
    }

    /// <summary>
    /// Marks every view model that a page can show.
    /// </summary>
    public interface IViewModel
    {
    }

    /// <summary>
    /// A page that shows a view model of type T.
    /// </summary>
    public interface IViewFor<T>
    {
        T ViewModel { get; set; }
    }

    /// <summary>
    /// A view model whose page ignores the back button.
    /// </summary>
    public interface IPreventBackPressedNavigation
    {
    }
}
