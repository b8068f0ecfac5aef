/*
 * Exposes a static SplitTheBillViewModel that is built once with the navigation service singleton
 * and passed through GetModel.
 */
using SplitTheBill.Helpers;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL;

namespace SplitTheBill.Services
{
    public static class ViewModelLocator
    {
        public static SplitTheBillViewModel SplitTheBillViewModel { get; } = GetModel(new SplitTheBillViewModel(NavigationService.Instance));


        private static T GetModel<T>(T obj) where T : class
        {
            // The static property is set once, on first use of the class. If design mode was
            // turned off before that, it stays null.
            if (DesignTimeHelper.IsDesignMode)
                return obj;

            return null;
        }
    }
}
