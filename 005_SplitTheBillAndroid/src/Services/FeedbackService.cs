/*
 * Supplies the Android IFeedbackService; calling ShowFeedbackView performs no action.
 */
using SplitTheBill.Infrastructure;

namespace SplitTheBill.Android.Services
{
    public class FeedbackService : IFeedbackService
    {
        public void ShowFeedbackView()
        {
        }
    }
}
