/*
 * Pairs view model types with page types and, on each push, creates the registered page, gives it
 * the view model and pushes it on the navigation of the main page current at that call.
 * RegisterViewModels fills the pairs by reflection from page classes that implement IViewFor<T>,
 * and Register adds or replaces one pair directly. A pair must exist before its view model is
 * pushed, or CreatePage throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.Navigation
{
    /// <summary>
    /// Creates the page registered for a view model's type, or for a base type or interface of it,
    /// and pushes it on the main page's navigation.
    /// </summary>
    public class NavigationService : INavigationService
    {
        public static readonly NavigationService Instance = new NavigationService();

        private readonly Dictionary<Type, Type> _viewModelAndPageTypes = new Dictionary<Type, Type>();

        private static INavigation Navigation => Application.Current.MainPage.Navigation;

        public int ModalStackCount => Navigation.ModalStack.Count;

        public void Register(Type viewModelType, Type pageType)
        {
            // A later pair for the same view model type replaces the earlier page type, so among
            // pages sharing a T the last one met wins.
            _viewModelAndPageTypes[viewModelType] = pageType;
        }

        /// <summary>
        /// Pairs each page of the assembly that implements IViewFor&lt;T&gt; with T.
        /// </summary>
        public void RegisterViewModels(Assembly assembly)
        {
            // Abstract and open generic pages are skipped because Activator cannot create them:
            // ViewModelPage<T> itself is passed over, while a closed subclass of it is taken.
            foreach (var pageType in assembly.GetTypes().Where(type => !type.IsAbstract && !type.ContainsGenericParameters && typeof(Page).IsAssignableFrom(type)))
            {
                // GetInterfaces includes interfaces inherited from base classes, so a page
                // deriving from ViewModelPage<X> registers for X.
                foreach (var viewType in pageType.GetInterfaces().Where(IsViewFor))
                {
                    Register(viewType.GetGenericArguments()[0], pageType);
                }
            }
        }

        public Task PushAsync<T>(T viewModel) where T : IViewModel
        {
            return Navigation.PushAsync(CreatePage(viewModel));
        }

        public Task PushModalAsync<T>(T viewModel) where T : IViewModel
        {
            return Navigation.PushModalAsync(CreatePage(viewModel));
        }

        public Task PopAsync()
        {
            return Navigation.PopAsync();
        }

        public Task PopModalAsync()
        {
            return Navigation.PopModalAsync();
        }

        public Task PopToRootAsync(bool animated)
        {
            return Navigation.PopToRootAsync(animated);
        }

        private Page CreatePage(object viewModel)
        {
            var viewModelType = viewModel.GetType();
            // The exact type comes first, then base classes nearest first, then interfaces: for B
            // derived from A, with pages for A and for an interface of B, a B gets A's page. First
            // throws when nothing matches.
            var registered = new[] { viewModelType }
                .Concat(BaseTypes(viewModelType))
                .Concat(viewModelType.GetInterfaces())
                .First(type => _viewModelAndPageTypes.ContainsKey(type));
            var page = (Page)Activator.CreateInstance(_viewModelAndPageTypes[registered]);
            // A page may implement IViewFor for several types; the first whose T accepts this view
            // model receives it, set by reflection because T is known only at run time.
            var viewType = page.GetType().GetInterfaces().First(type => IsViewFor(type) && type.GetGenericArguments()[0].IsInstanceOfType(viewModel));
            viewType.GetProperty(nameof(IViewFor<object>.ViewModel)).SetValue(page, viewModel);
            return page;
        }

        private static IEnumerable<Type> BaseTypes(Type type)
        {
            // Yields every base class up to and including object, whose BaseType is null.
            for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
            {
                yield return baseType;
            }
        }

        private static bool IsViewFor(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IViewFor<>);
        }
    }
}
