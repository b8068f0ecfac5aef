/*
 * Static holder for the running MainActivity, so non-activity code can start activities.
 */
namespace SplitTheBill.Android
{
    public class AndroidApplicationContext
    {
        public static readonly AndroidApplicationContext Instance = new AndroidApplicationContext();
        public MainActivity CurrentActivity { get; set; }
    }
}
