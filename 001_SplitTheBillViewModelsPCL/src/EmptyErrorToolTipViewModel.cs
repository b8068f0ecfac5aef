/*
 * A shared do-nothing error view model: it never reports errors, never shows a tooltip, its
 * commands do nothing and attaching it to a service has no effect.
 */
using System.Windows.Input;
using SplitTheBill.ViewModels.PCL.Core;
using Xamarin.Forms;
using SplitTheBill.ViewModels.PCL.Extensions;

namespace SplitTheBill.ViewModels.PCL
{
    public class EmptyErrorToolTipViewModel : IErrorViewModel
    {
        public static readonly EmptyErrorToolTipViewModel Instance = new EmptyErrorToolTipViewModel();
        /// <summary>
        /// The private constructor keeps Instance as the single object, which the tooltip service
        /// compares by reference.
        /// </summary>
        private EmptyErrorToolTipViewModel()
        {
        }

        public bool HasErrors { get; }
        public bool IsErrorTooltipVisible { get; }
        public string ErrorText { get; set; } = string.Empty;
        public ICommand OpenErrorTooltipCommand { get; } = new Command(() => { });
        public ICommand CloseErrorTooltipCommand { get; } = new Command(() => { });

        public void AttachToService(IToolTipService service)
        {
        }
    }
}
