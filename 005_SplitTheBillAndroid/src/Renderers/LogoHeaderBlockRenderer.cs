/*
 * Draws a white filled shape over a LogoHeaderBlock after its normal drawing, with a curved top
 * edge and straight sides and bottom.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using SplitTheBill.Android.Renderers;
using SplitTheBill.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

#pragma warning disable 1998

[assembly: ExportRenderer(typeof(LogoHeaderBlock), typeof(LogoHeaderBlockRenderer))]

namespace SplitTheBill.Android.Renderers
{
    public class LogoHeaderBlockRenderer : VisualElementRenderer<StackLayout>
    {
        public LogoHeaderBlockRenderer(Context context) : base(context)
        {
        }

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);
            var myElement = (LogoHeaderBlock)Element;
            Path squiggle = new Path();
            var factorY = (float)myElement.Height + 1;
            var factorX = (float)myElement.Width;
            // Element sizes are in device-independent units, and ApplyDimension converts them to
            // canvas pixels. The height gets one extra unit before conversion.
            factorX = (float)TypedValue.ApplyDimension(ComplexUnitType.Dip, factorX, Context.Resources.DisplayMetrics);
            factorY = (float)TypedValue.ApplyDimension(ComplexUnitType.Dip, factorY, Context.Resources.DisplayMetrics);

            squiggle.MoveTo(0, 0);
            PointF c = new PointF(factorX, 0);
            PointF c1 = new PointF(factorX * (float)myElement.ControlPointX1, factorY * (float)myElement.ControlPointY);
            PointF c2 = new PointF(factorX * (float)myElement.ControlPointX2, factorY * (float)myElement.ControlPointY);
            // The curve runs from the top-left to the top-right corner, with both control points
            // at height*ControlPointY. At its middle it dips to 0.75 of that depth, so
            // ControlPointY 0.5 on a 100-pixel height reaches 37.5 pixels.
            squiggle.CubicTo(c1.X, c1.Y, c2.X, c2.Y, c.X, c.Y);
            squiggle.LineTo(factorX, factorY);
            squiggle.LineTo(0, factorY);
            squiggle.Close();
            Color color = Color.White;
            Paint p = new Paint { Color = color, AntiAlias = true };
            p.SetStyle(Paint.Style.Fill);
            canvas.DrawPath(squiggle, p);
        }
    }
}
