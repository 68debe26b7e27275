// Stand-in for Silverlight's System.Windows core (System.Windows.dll): values, the element tree with
// routed events and focus, Application and Deployment. No layout engine and no renderer.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y) : this()
        {
            X = x;
            Y = y;
        }
        public double X { get; set; }
        public double Y { get; set; }
        public override string ToString()
        {
            return X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture);
        }
    }

    public struct Size
    {
        /// <summary>
        /// Negative values are stored as given. Silverlight's Size throws ArgumentException for a
        /// negative width or height, as this stub's Rect does.
        /// </summary>
        public Size(double width, double height) : this()
        {
            Width = width;
            Height = height;
        }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public struct Rect
    {
        private double width, height;
        public Rect(double x, double y, double width, double height) : this()
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
        public Rect(Point a, Point b) : this(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y))
        {
        }
        public Rect(Point location, Size size) : this(location.X, location.Y, size.Width, size.Height)
        {
        }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get { return width; } set { width = value >= 0 ? value : throw new ArgumentException("Width cannot be negative"); } }
        public double Height { get { return height; } set { height = value >= 0 ? value : throw new ArgumentException("Height cannot be negative"); } }
        public double Left { get { return X; } }
        public double Top { get { return Y; } }
        public double Right { get { return X + width; } }
        public double Bottom { get { return Y + height; } }
        public static bool operator ==(Rect a, Rect b)
        {
            return a.X == b.X && a.Y == b.Y && a.width == b.width && a.height == b.height;
        }
        public static bool operator !=(Rect a, Rect b)
        {
            return !(a == b);
        }
        public override bool Equals(object o)
        {
            return o is Rect && this == (Rect)o;
        }
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode();
        }
    }

    public struct Thickness
    {
        public Thickness(double uniform) : this(uniform, uniform, uniform, uniform)
        {
        }
        public Thickness(double left, double top, double right, double bottom) : this()
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public enum GridUnitType { Auto, Pixel, Star }

    public struct GridLength
    {
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel)
        {
        }
        public GridLength(double value, GridUnitType type) : this()
        {
            Value = value;
            GridUnitType = type;
        }
        public double Value { get; private set; }
        public GridUnitType GridUnitType { get; private set; }
        public static GridLength Auto { get { return new GridLength(1, GridUnitType.Auto); } }
    }

    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
    /// <summary>
    /// Silverlight's MessageBoxResult also has Cancel, Yes and No; only None and OK exist here.
    /// </summary>
    public enum MessageBoxResult { None, OK }

    public sealed class PropertyPath
    {
        public PropertyPath(string path)
        {
            Path = path;
        }
        public string Path { get; private set; }
    }

    public class RoutedEventArgs : EventArgs
    {
        internal bool handled;
        public object OriginalSource { get; internal set; }
    }
    public class SizeChangedEventArgs : RoutedEventArgs
    {
    }
    public sealed class StartupEventArgs : EventArgs
    {
        internal StartupEventArgs(IDictionary<string, string> initParams)
        {
            InitParams = initParams;
        }
        public IDictionary<string, string> InitParams { get; private set; }
    }
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public static class MessageBox
    {
        /// <summary>
        /// No dialog is shown and nothing blocks: the text goes to the console and the result is
        /// always OK. In Silverlight the modal box waits for the user.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }

    /// <summary>
    /// Keeps the handlers of its events by name, so the XAML loader and the host can raise them.
    /// </summary>
    public abstract class DependencyObject
    {
        private readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();
        internal readonly Dictionary<string, object> Attached = new Dictionary<string, object>();
        public Dispatcher Dispatcher { get { return Dispatcher.Ui; } }
        internal void On(string name, Delegate d, bool add)
        {
            Delegate old;
            handlers.TryGetValue(name, out old);
            handlers[name] = add ? Delegate.Combine(old, d) : Delegate.Remove(old, d);
        }
        internal void Fire(string name, EventArgs e)
        {
            Delegate d;
            if (!handlers.TryGetValue(name, out d) || d == null)
                return;
            try
            {
                d.DynamicInvoke(this, e);
            }
            catch (TargetInvocationException x)
            {
                ExceptionDispatchInfo.Capture(x.InnerException).Throw();
            }
        }
    }

    /// <summary>
    /// A collection whose elements get their Parent set; an element can have one parent only.
    /// </summary>
    public abstract class PresentationFrameworkCollection<T> : Collection<T>
    {
        internal DependencyObject Owner;
        protected override void InsertItem(int index, T item)
        {
            UIElement el = item as UIElement;
            if (el != null)
            {
                if (el.parent != null)
                    throw new InvalidOperationException("Element is already the child of another element.");
                el.parent = Owner;
            }
            base.InsertItem(index, item);
            if (Owner is Selector)
                ((Selector)Owner).ItemAdded();
        }
        protected override void RemoveItem(int index)
        {
            UIElement el = this[index] as UIElement;
            if (el != null)
                el.parent = null;
            base.RemoveItem(index);
        }
        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }
    }

    public abstract class UIElement : DependencyObject
    {
        internal DependencyObject parent;
        public UIElement()
        {
            Opacity = 1;
        }
        public Visibility Visibility { get; set; }
        public double Opacity { get; set; }
        public Geometry Clip { get; set; }
        public Transform RenderTransform { get; set; }
        public event KeyEventHandler KeyDown { add { On("KeyDown", value, true); } remove { On("KeyDown", value, false); } }
        public event KeyEventHandler KeyUp { add { On("KeyUp", value, true); } remove { On("KeyUp", value, false); } }
        public event RoutedEventHandler GotFocus { add { On("GotFocus", value, true); } remove { On("GotFocus", value, false); } }
        public event RoutedEventHandler LostFocus { add { On("LostFocus", value, true); } remove { On("LostFocus", value, false); } }
        public event MouseButtonEventHandler MouseLeftButtonDown { add { On("MouseLeftButtonDown", value, true); } remove { On("MouseLeftButtonDown", value, false); } }
        public event MouseButtonEventHandler MouseLeftButtonUp { add { On("MouseLeftButtonUp", value, true); } remove { On("MouseLeftButtonUp", value, false); } }
        public event MouseEventHandler MouseMove { add { On("MouseMove", value, true); } remove { On("MouseMove", value, false); } }
        public event MouseEventHandler MouseEnter { add { On("MouseEnter", value, true); } remove { On("MouseEnter", value, false); } }
        public event MouseEventHandler MouseLeave { add { On("MouseLeave", value, true); } remove { On("MouseLeave", value, false); } }
        public event MouseEventHandler LostMouseCapture { add { On("LostMouseCapture", value, true); } remove { On("LostMouseCapture", value, false); } }
        /// <summary>
        /// Always reports success and records nothing. In Silverlight, CaptureMouse returns false
        /// when the left button is not down or another element holds the capture.
        /// </summary>
        public bool CaptureMouse()
        {
            return true;
        }
        /// <summary>
        /// Does nothing, so releasing never raises LostMouseCapture here. Silverlight raises it
        /// when capture ends.
        /// </summary>
        public void ReleaseMouseCapture()
        {
        }
        internal UIElement Up { get { return parent as UIElement; } }
        /// <summary>
        /// Raises a routed event here and on each parent in turn until a handler marks it handled.
        /// </summary>
        internal void Route(string name, RoutedEventArgs e)
        {
            e.OriginalSource = this;
            for (UIElement el = this; el != null && !e.handled; el = el.Up)
                el.Fire(name, e);
        }
        /// <summary>
        /// Visible itself and through every parent (an unselected tab or a closed popup hides its content;
        /// a collapsed TabItem hides only its header).
        /// </summary>
        internal bool IsShown
        {
            get
            {
                for (UIElement el = this; el != null; el = el.Up)
                    if ((el.Visibility != Visibility.Visible && !(el is TabItem)) || (el.Up != null && !el.Up.Shows(el)))
                        return false;
                return true;
            }
        }
        internal virtual bool Shows(UIElement child)
        {
            return true;
        }
    }

    public abstract class FrameworkElement : UIElement
    {
        internal static Size PluginSize = new Size(800, 600);
        internal Dictionary<string, object> NameScope;
        public FrameworkElement()
        {
            Width = double.NaN;
            Height = double.NaN;
            MaxHeight = double.PositiveInfinity;
            Resources = new ResourceDictionary();
        }
        public string Name { get; set; }
        public object Tag { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double MaxHeight { get; set; }
        public Thickness Margin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public ResourceDictionary Resources { get; private set; }
        public DependencyObject Parent { get { return parent; } }
        /// <summary>
        /// In Silverlight, ActualWidth and ActualHeight are 0 until the first layout pass and come
        /// from measure and arrange. Here they read Measure at once, so margins, alignment and
        /// MaxHeight play no part. With no Width or Height set anywhere up the tree, both give the
        /// plug-in's 800 by 600.
        /// </summary>
        public double ActualWidth { get { return Measure().Width; } }
        public double ActualHeight { get { return Measure().Height; } }
        /// <summary>
        /// The set Width/Height, else the parent's actual size (the plug-in's size at the root).
        /// </summary>
        internal virtual Size Measure()
        {
            FrameworkElement up = Up as FrameworkElement;
            Size p = up != null ? up.Measure() : PluginSize;
            return new Size(double.IsNaN(Width) ? p.Width : Width, double.IsNaN(Height) ? p.Height : Height);
        }
        public object FindName(string name)
        {
            object found = null;
            for (FrameworkElement el = this; el != null; el = el.parent as FrameworkElement)
                if (el.NameScope != null)
                {
                    el.NameScope.TryGetValue(name, out found);
                    break;
                }
            return found;
        }
        /// <summary>
        /// Nothing in this file raises Loaded, SizeChanged or LayoutUpdated; they fire only when
        /// some caller passes these names to Fire. Silverlight raises them from its layout pass.
        /// </summary>
        public event RoutedEventHandler Loaded { add { On("Loaded", value, true); } remove { On("Loaded", value, false); } }
        public event SizeChangedEventHandler SizeChanged { add { On("SizeChanged", value, true); } remove { On("SizeChanged", value, false); } }
        public event EventHandler LayoutUpdated { add { On("LayoutUpdated", value, true); } remove { On("LayoutUpdated", value, false); } }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            Resources = new ResourceDictionary();
        }
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public ResourceDictionary Resources { get; private set; }
        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }
        internal void RaiseStartup(IDictionary<string, string> initParams)
        {
            if (Startup != null)
                Startup(this, new StartupEventArgs(initParams));
        }
        internal void RaiseExit()
        {
            if (Exit != null)
                Exit(this, EventArgs.Empty);
        }
        internal bool RaiseUnhandled(Exception ex)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(ex, false);
            if (UnhandledException != null)
                UnhandledException(this, e);
            return e.Handled;
        }
    }

    public sealed class Deployment : DependencyObject
    {
        private static readonly Deployment current = new Deployment();
        public static Deployment Current { get { return current; } }
    }
}
