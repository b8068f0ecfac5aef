/*
 * Three outcomes of a dialog that offers yes, no and cancel choices.
 */
namespace SplitTheBill.Infrastructure
{
    public enum AlertDialogResult
    {
        Cancel,
        Yes,
        No
    }
}
