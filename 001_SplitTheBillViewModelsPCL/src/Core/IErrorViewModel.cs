/*
 * A bindable error holder: settable error text, a HasErrors flag, tooltip visibility with open and
 * close commands, and attachment to an IToolTipService.
 */
using System.Windows.Input;

namespace SplitTheBill.ViewModels.PCL.Core
{
    public interface IErrorViewModel
    {
        string ErrorText { get; set; }
        bool HasErrors { get; }
        bool IsErrorTooltipVisible { get; }

        ICommand OpenErrorTooltipCommand { get; }
        ICommand CloseErrorTooltipCommand { get; }

        void AttachToService(IToolTipService service);
    }
}
