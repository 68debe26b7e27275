// Stand-in for Silverlight's System.Windows.Input: Silverlight's Key values (not WPF's), the modifier
// state the host sets, and the event args of the routed key and mouse events.
namespace System.Windows.Input
{
    public enum Key
    {
        None, Back, Tab, Enter, Shift, Ctrl, Alt, CapsLock, Escape, Space, PageUp, PageDown, End, Home, Left, Up, Right, Down, Insert, Delete,
        D0, D1, D2, D3, D4, D5, D6, D7, D8, D9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        NumPad0, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
        Multiply, Add, Subtract, Decimal, Divide,
        Unknown = 255
    }

    /// <summary>
    /// Silverlight's ModifierKeys also has Apple, which shares the value 8 with Windows. This stub
    /// has no Apple member.
    /// </summary>
    [Flags]
    public enum ModifierKeys { None = 0, Alt = 1, Control = 2, Shift = 4, Windows = 8 }

    public static class Keyboard
    {
        public static ModifierKeys Modifiers { get; internal set; }
    }

    public sealed class KeyEventArgs : RoutedEventArgs
    {
        internal KeyEventArgs(Key key, int platformKeyCode)
        {
            Key = key;
            PlatformKeyCode = platformKeyCode;
        }
        public Key Key { get; private set; }
        public int PlatformKeyCode { get; private set; }
        public bool Handled { get { return handled; } set { handled = value; } }
    }

    public class MouseEventArgs : RoutedEventArgs
    {
        private readonly Point point;
        internal MouseEventArgs(Point point)
        {
            this.point = point;
        }
        /// <summary>
        /// The point relative to the given element; without layout, elements sit at the sum of their margins.
        /// </summary>
        public Point GetPosition(UIElement relativeTo)
        {
            // RenderTransform, alignment and panel placement play no part here. In Silverlight the
            // position comes from the laid-out, transformed element.
            Point s = Offset(OriginalSource as UIElement), r = Offset(relativeTo);
            return new Point(point.X + s.X - r.X, point.Y + s.Y - r.Y);
        }
        private static Point Offset(UIElement el)
        {
            Point p = new Point();
            for (; el != null; el = el.Up)
                if (el is FrameworkElement)
                    p = new Point(p.X + ((FrameworkElement)el).Margin.Left, p.Y + ((FrameworkElement)el).Margin.Top);
            return p;
        }
    }

    public sealed class MouseButtonEventArgs : MouseEventArgs
    {
        internal MouseButtonEventArgs(Point point) : base(point)
        {
        }
        public bool Handled { get { return handled; } set { handled = value; } }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}
