/*
 * Single-method contract that shows a feedback view.
 */
namespace SplitTheBill.Infrastructure
{
    public interface IFeedbackService
    {
        void ShowFeedbackView();
    }
}
