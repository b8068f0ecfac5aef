/*
 * Registers TintImageEffect under the STB group. On attach, it recolours an ImageView with the
 * tint colour of the first TintImageEffect on the element; other controls are left alone.
 */
using System;
using System.Linq;
using SplitTheBill.Android.Renderers;
using SplitTheBill.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using Android.Widget;

#pragma warning disable 1998

[assembly: ResolutionGroupName("STB")]
[assembly: ExportEffect(typeof(TintImageEffectRenderer), nameof(TintImageEffect))]

namespace SplitTheBill.Android.Renderers
{
    public class TintImageEffectRenderer : PlatformEffect
    {
        protected override void OnAttached()
        {
            try
            {
                var effect = (TintImageEffect)Element.Effects.FirstOrDefault(e => e is TintImageEffect);
                if (effect == null || !(Control is ImageView imageView))
                    return;

                // SrcIn keeps the image's alpha and replaces its colour with the tint, so
                // transparent areas stay transparent.
                var filter = new PorterDuffColorFilter(effect.TintColor.ToAndroid(), PorterDuff.Mode.SrcIn);
                imageView.SetColorFilter(filter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Nothing is undone here, so the filter stays on the view after detaching.
        /// </summary>
        protected override void OnDetached()
        {
        }
    }
}
