/*
 * Holds a global flag that starts true and can only be switched off, never back on.
 */
namespace SplitTheBill.Helpers
{
    public static class DesignTimeHelper
    {
        public static bool IsDesignMode { get; private set; } = true;

        public static void TurnOffDesignMode()
        {
            IsDesignMode = false;
        }
    }
}
