// Stand-in for Android's Android.Views, Android.Widget and Android.Graphics: the views exist so
// the app's renderers compile; nothing here is drawn.
using System;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        Top = 48,
        Bottom = 80,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        CenterHorizontal = 1,
        Start = 8388611,
        End = 8388613
    }

    public enum TextAlignment
    {
        Inherit,
        Gravity,
        TextStart,
        TextEnd,
        Center
    }

    [Flags]
    public enum WindowManagerFlags
    {
        TurnScreenOn = 2097152,
        Fullscreen = 1024
    }

    public class Window
    {
        public WindowManagerFlags Flags { get; private set; }

        public void AddFlags(WindowManagerFlags flags)
        {
            Flags |= flags;
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public class MotionEvent
    {
        public MotionEventActions Action { get; set; }
        public MotionEventActions ActionMasked => Action;
        public float X { get; set; }
        public float Y { get; set; }

        public float GetX()
        {
            return X;
        }

        public float GetY()
        {
            return Y;
        }
    }

    public class View
    {
        public View()
        {
        }

        public View(Content.Context context)
        {
            Context = context;
        }

        public Content.Context Context { get; }
        public TextAlignment TextAlignment { get; set; }
        public GravityFlags Gravity { get; set; }
        public object Background { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        public bool Pressed { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public event EventHandler<TouchEventArgs> Touch;

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public void Invalidate()
        {
        }

        public virtual void Draw(Graphics.Canvas canvas)
        {
        }

        protected virtual void DispatchDraw(Graphics.Canvas canvas)
        {
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            Touch?.Invoke(this, new TouchEventArgs(e));
            return true;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(MotionEvent e)
            {
                Event = e;
            }

            public MotionEvent Event { get; }
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Content.Context context) : base(context)
        {
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; }
            public int Height { get; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(LayoutParams source) : base(source.Width, source.Height)
            {
            }

            public void SetMargins(int left, int top, int right, int bottom)
            {
            }
        }
    }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
        public TextView(Content.Context context) : base(context)
        {
        }

        public float TextSize { get; set; }
    }

    public class EditText : TextView
    {
        public EditText(Content.Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Content.Context context) : base(context)
        {
        }
    }

    public class ImageView : Views.View
    {
        public Graphics.ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(Graphics.ColorFilter filter)
        {
            ColorFilter = filter;
        }
    }

    public class ListView : Views.View
    {
        public int PointToPosition(int x, int y)
        {
            return -1;
        }
    }

    public class LinearLayout : Views.ViewGroup
    {
        public LinearLayout(Content.Context context) : base(context)
        {
        }

        public new class LayoutParams : Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            Argb = argb;
        }

        public int Argb { get; }

        public static Color White => new Color(-1);
    }

    public class PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }
        public float Y { get; }
    }

    public class Path
    {
        public void MoveTo(float x, float y)
        {
        }

        public void LineTo(float x, float y)
        {
        }

        public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3)
        {
        }

        public void Close()
        {
        }
    }

    public class Shader
    {
        public enum TileMode
        {
            Clamp,
            Repeat,
            Mirror
        }
    }

    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
        {
        }
    }

    public class Paint
    {
        public enum Style
        {
            Fill,
            Stroke
        }

        public Color Color { get; set; }
        public bool AntiAlias { get; set; }
        public bool Dither { get; set; }

        public void SetStyle(Style style)
        {
        }

        public void SetShader(Shader shader)
        {
        }
    }

    public class Canvas
    {
        public bool ClipRect(float left, float top, float right, float bottom)
        {
            return true;
        }

        public void DrawPaint(Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }
    }

    public class ColorFilter
    {
    }

    public static class PorterDuff
    {
        public enum Mode
        {
            SrcIn
        }
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
        }
    }
}
