/*
 * Converts Xamarin.Forms TextAlignment values into Android gravity flags, with one method per
 * axis. Callers combine the two results with bitwise OR. An undefined enum value throws
 * ArgumentOutOfRangeException.
 */
using Android.Views;
using System;
using Xamarin.Forms;
using TextAlignment = Xamarin.Forms.TextAlignment;

namespace SplitTheBill.Android.Renderers
{
    public static class TextAlignmentExtensions
    {
        public static GravityFlags ToDroidVerticalGravity(this TextAlignment alignment)
        {
            switch (alignment)
            {
                // On the vertical axis, Start means Top and End means Bottom.
                case TextAlignment.Start:
                    return GravityFlags.Top;
                case TextAlignment.Center:
                    return GravityFlags.CenterVertical;
                case TextAlignment.End:
                    return GravityFlags.Bottom;
                default:
                    throw new ArgumentOutOfRangeException(nameof(alignment), alignment, null);
            }
        }

        public static GravityFlags ToDroidHorizontalGravity(this TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Start:
                    // On the horizontal axis the relative Start and End flags are used. Android
                    // resolves them by layout direction, so in a right-to-left layout End sits on
                    // the left.
                    return GravityFlags.Start;
                case TextAlignment.Center:
                    return GravityFlags.CenterHorizontal;
                case TextAlignment.End:
                    return GravityFlags.End;
                default:
                    throw new ArgumentOutOfRangeException(nameof(alignment), alignment, null);
            }
        }
    }
}
