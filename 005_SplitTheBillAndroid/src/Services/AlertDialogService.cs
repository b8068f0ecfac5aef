/*
 * Shows native Android alert dialogs over the current activity and turns the user's answer into a
 * Task through a TaskCompletionSource. Each method returns right after Show, and its task finishes
 * only when the user responds. The two-button overload cannot be cancelled and gives a bool. The
 * cancelable overload gives an AlertDialogResult: cancelling the dialog is routed through
 * DialogInterfaceOnCancelListener to Cancel.
 */
using Android.Content;
using Android.Runtime;
using Java.Lang;
using SplitTheBill.Infrastructure;
using System.Threading.Tasks;

namespace SplitTheBill.Android.Services
{
    public class AlertDialogService : IAlertDialogService
    {
        public Task<bool> ShowDialogAsync(string title, string message, string yesText, string noText)
        {
            var dialogTaskCompletionSource = new TaskCompletionSource<bool>();

            // The builder needs an activity context, so CurrentActivity is read each time a dialog
            // is shown.
            var alert = new global::Android.App.AlertDialog.Builder(AndroidApplicationContext.Instance.CurrentActivity);
            alert.SetTitle(title);
            alert.SetMessage(message);

            // With cancelling turned off, the back key cannot close the dialog, so the task can
            // only end as true or false.
            alert.SetCancelable(false)
                .SetPositiveButton(yesText, delegate (object senderAlert, DialogClickEventArgs args)
                {
                    // TrySetResult does not throw if the task has already been completed.
                    dialogTaskCompletionSource.TrySetResult(true);
                }).SetNegativeButton(noText, delegate (object senderAlert, DialogClickEventArgs args)
                {
                    dialogTaskCompletionSource.TrySetResult(false);
                }).Show();

            return dialogTaskCompletionSource.Task;
        }

        public Task<AlertDialogResult> ShowDialogAsync(string title, string message, string yesText, string noText, string cancelText)
        {
            var dialogTaskCompletionSource = new TaskCompletionSource<AlertDialogResult>();

            var alert = new global::Android.App.AlertDialog.Builder(AndroidApplicationContext.Instance.CurrentActivity);
            alert.SetTitle(title);
            alert.SetMessage(message);

            // Cancelling is allowed here, so dismissing the dialog without pressing a button still
            // finishes the task, through the cancel listener.
            alert.SetCancelable(true)
                .SetPositiveButton(yesText, delegate (object senderAlert, DialogClickEventArgs args)
                {
                    dialogTaskCompletionSource.TrySetResult(AlertDialogResult.Yes);
                }).SetNegativeButton(noText, delegate (object senderAlert, DialogClickEventArgs args)
                {
                    dialogTaskCompletionSource.TrySetResult(AlertDialogResult.No);
                }).SetOnCancelListener(new DialogInterfaceOnCancelListener(dialogTaskCompletionSource)).Show();

            return dialogTaskCompletionSource.Task;
        }
    }
}
