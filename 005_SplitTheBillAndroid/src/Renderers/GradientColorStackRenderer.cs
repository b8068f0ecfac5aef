/*
 * Renders a GradientColorStack on Android by filling the view with a linear gradient before its
 * children are drawn. On attach, OnElementChanged copies the two colours and four fractional
 * coordinates into private properties and subscribes to SizeChanged. Each size change calls
 * Invalidate, and the next DispatchDraw maps the fractions onto the current pixel width and
 * height.
 */
using System;
using Android.Content;
using Android.Graphics;
using SplitTheBill.Android.Renderers;
using SplitTheBill.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

#pragma warning disable 1998

[assembly: ExportRenderer(typeof(GradientColorStack), typeof(GradientColorStackRenderer))]

namespace SplitTheBill.Android.Renderers
{
    public class GradientColorStackRenderer : VisualElementRenderer<StackLayout>
    {
        public GradientColorStackRenderer(Context context) : base(context)
        {
        }

        private Color StartColor { get; set; }

        private Color EndColor { get; set; }

        private double StartX { get; set; }

        /// <summary>
        /// The defaults give a horizontal left-to-right gradient along the vertical middle. They
        /// apply only until an attaching GradientColorStack overwrites them.
        /// </summary>
        private double StartY { get; set; } = 0.5;

        private double EndX { get; set; } = 1.0;

        private double EndY { get; set; } = 0.5;


        protected override void DispatchDraw(Canvas canvas)
        {
            // The local named startX holds the y coordinate and startY the x coordinate, and they
            // are passed in that order. The gradient therefore runs from (Width*StartX,
            // Height*StartY) to (Width*EndX, Height*EndY); with the defaults on a 200 by 100 view,
            // that is (0,50) to (200,50).
            var startX = (float)StartY * this.Height;
            var startY = (float)(this.Width * StartX);

            var endX = (float)(this.Width * EndX);
            var endY = (float)EndY * this.Height;

            // Mirror reflects the colour ramp beyond the start and end points instead of clamping
            // it.
            var gradient = new LinearGradient(startY, startX, endX, endY,
                this.StartColor.ToAndroid(), EndColor.ToAndroid(), Shader.TileMode.Mirror);
            var paint = new Paint()
            {
                Dither = true,
                AntiAlias = true
            };
            paint.SetShader(gradient);
            canvas.ClipRect(0, 0, this.Width, this.Height);
            // The gradient is painted first and base.DispatchDraw runs afterwards, so child views
            // appear on top of it.
            canvas.DrawPaint(paint);
            base.DispatchDraw(canvas);
        }

        /// <summary>
        /// Colours and positions are copied when an element attaches. Only a size change
        /// triggers a redraw, so later property changes are not picked up here.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                e.OldElement.SizeChanged -= OnSizeChanged;
            }

            // The handler is wired for each new element, and only when an element is present.
            if (Element == null)
                return;

            try
            {
                if (e.NewElement is GradientColorStack stack)
                {
                    StartColor = stack.StartColor;
                    EndColor = stack.EndColor;
                    StartX = stack.StartX;
                    StartY = stack.StartY;
                    EndX = stack.EndX;
                    EndY = stack.EndY;
                    stack.SizeChanged += OnSizeChanged;
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Unsubscribes from the element still attached, so OnSizeChanged is not left on it after
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Element != null)
            {
                Element.SizeChanged -= OnSizeChanged;
            }

            base.Dispose(disposing);
        }
    }
}
