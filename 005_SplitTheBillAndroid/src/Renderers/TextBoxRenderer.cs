/*
 * Applies to every Entry. When a native control is first created its default background is
 * removed, and whenever an element is attached its inner padding is set to zero on all sides.
 */
using Android.Content;
using SplitTheBill.Android.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

#pragma warning disable 1998

[assembly: ExportRenderer(typeof(Entry), typeof(TextBoxRenderer))]

namespace SplitTheBill.Android.Renderers
{
    public class TextBoxRenderer : EntryRenderer
    {
        public TextBoxRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement == null)
            {
                Control.Background = null;
            }

            if (e.NewElement == null)
                return;

            Control.SetPadding(0, 0, 0, 0);
        }
    }
}
