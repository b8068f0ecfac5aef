/*
 * Exposes get-only static properties typed by view model interfaces for voice-command help items,
 * person results and money transfers.
 */
using SplitTheBill.ViewModels.PCL.Carousel;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Events.Calculated;

namespace SplitTheBill.Helpers
{
    public static class DesignTimeViewModels
    {
        public static IVoiceCommandHelpItemViewModel VoiceCommandHelpItemViewModel { get; }

        public static IPersonResultViewModel PersonResultViewModel { get; }

        public static IMoneyTransfersViewModel MoneyTransfersViewModel { get; }
    }
}
