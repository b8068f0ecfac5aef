/*
 * Finishes an AlertDialogService task with Cancel when the dialog is cancelled instead of
 * answered. It derives from Java.Lang.Object, so Android can hold it as a Java listener.
 */
using Android.Content;
using SplitTheBill.Infrastructure;
using System.Threading.Tasks;

namespace SplitTheBill.Android.Services
{
    public class DialogInterfaceOnCancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
    {
        private readonly TaskCompletionSource<AlertDialogResult> _dialogTaskCompletionSource;

        public DialogInterfaceOnCancelListener(TaskCompletionSource<AlertDialogResult> dialogTaskCompletionSource)
        {
            _dialogTaskCompletionSource = dialogTaskCompletionSource;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            // TrySetResult makes this a no-op if the task is already complete.
            _dialogTaskCompletionSource.TrySetResult(AlertDialogResult.Cancel);
        }
    }
}
