/*
 * Asynchronous alerts: the two-button overload yields a bool, and the overload with a cancel text
 * yields an AlertDialogResult.
 */
using System.Threading.Tasks;

namespace SplitTheBill.Infrastructure
{
    public interface IAlertDialogService
    {
        Task<bool> ShowDialogAsync(string title, string message, string yesText, string noText);
        Task<AlertDialogResult> ShowDialogAsync(string title, string message, string yesText, string noText, string cancelText);

    }
}
