// Stand-in for Silverlight's System.Windows.Controls (and .Primitives): the controls keep what is set on
// them; focus, selection and text changes raise their events; file dialogs answer what the host queued.
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public enum Orientation { Vertical, Horizontal }
    public enum ScrollBarVisibility { Disabled, Auto, Hidden, Visible }

    public sealed class UIElementCollection : PresentationFrameworkCollection<UIElement>
    {
    }
    public sealed class ItemCollection : PresentationFrameworkCollection<object>
    {
    }
    public sealed class RowDefinitionCollection : PresentationFrameworkCollection<RowDefinition>
    {
    }
    public sealed class ColumnDefinitionCollection : PresentationFrameworkCollection<ColumnDefinition>
    {
    }
    public sealed class RowDefinition : DependencyObject
    {
        public GridLength Height { get; set; }
    }
    public sealed class ColumnDefinition : DependencyObject
    {
        public GridLength Width { get; set; }
    }

    /// <summary>
    /// Empty here; Silverlight's SelectionChangedEventArgs carries AddedItems and RemovedItems.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }
    public class TextChangedEventArgs : RoutedEventArgs
    {
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public abstract class Control : FrameworkElement
    {
        internal static Control Focused;
        public Control()
        {
            IsEnabled = true;
        }
        public bool IsEnabled { get; set; }
        public Brush Background { get; set; }
        public Thickness Padding { get; set; }
        public Thickness BorderThickness { get; set; }
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }
        /// <summary>
        /// Moves the one focus here (LostFocus on the old element, then GotFocus here, both routed).
        /// </summary>
        public bool Focus()
        {
            // Focus ignores IsTabStop, which this stub lacks. In Silverlight a control whose
            // IsTabStop is false never takes focus.
            if (!IsEnabled || !IsShown)
                return false;
            if (Focused != this)
            {
                Control old = Focused;
                Focused = this;
                if (old != null)
                    old.Route("LostFocus", new RoutedEventArgs());
                Route("GotFocus", new RoutedEventArgs());
            }
            return true;
        }
        internal static void DropHiddenFocus()
        {
            Control old = Focused;
            if (old != null && !old.IsShown)
            {
                Focused = null;
                old.Route("LostFocus", new RoutedEventArgs());
            }
        }
    }

    public class ContentControl : Control
    {
        private object content;
        public object Content
        {
            get { return content; }
            set
            {
                if (content is UIElement)
                    ((UIElement)content).parent = null;
                content = value;
                if (value is UIElement)
                    ((UIElement)value).parent = this;
            }
        }
    }

    public class UserControl : Control
    {
        private UIElement content;
        public UIElement Content
        {
            get { return content; }
            set
            {
                content = value;
                value.parent = this;
            }
        }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click { add { On("Click", value, true); } remove { On("Click", value, false); } }
    }

    public class TabItem : ContentControl
    {
        public object Header { get; set; }
    }

    public class ScrollViewer : ContentControl
    {
        public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; }
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }
        public double HorizontalOffset { get; private set; }
        public double VerticalOffset { get; private set; }
        public double ViewportWidth { get { return ActualWidth; } }
        public double ViewportHeight { get { return ActualHeight; } }
        /// <summary>
        /// Offsets are clamped at 0 only. Silverlight also keeps them at or below the scrollable
        /// width and height.
        /// </summary>
        public void ScrollToHorizontalOffset(double offset)
        {
            HorizontalOffset = Math.Max(0, offset);
        }
        public void ScrollToVerticalOffset(double offset)
        {
            VerticalOffset = Math.Max(0, offset);
        }
    }

    public class TextBox : Control
    {
        private string text = "";
        public bool AcceptsReturn { get; set; }
        public string Text
        {
            get { return text; }
            set
            {
                if (text == value)
                    return;
                text = value;
                Fire("TextChanged", new TextChangedEventArgs { OriginalSource = this });
            }
        }
        public event TextChangedEventHandler TextChanged { add { On("TextChanged", value, true); } remove { On("TextChanged", value, false); } }
    }

    public class ItemsControl : Control
    {
        public ItemsControl()
        {
            Items = new ItemCollection { Owner = this };
        }
        public ItemCollection Items { get; private set; }
    }

    public class ComboBox : Selector
    {
    }

    public class TabControl : Selector
    {
        internal override void ItemAdded()
        {
            if (SelectedIndex < 0)
                SelectedIndex = 0;
        }
        internal override bool Shows(UIElement child)
        {
            return child == SelectedItem;
        }
    }

    public class TextBlock : FrameworkElement
    {
        public TextBlock()
        {
            Text = "";
            FontSize = 11;
        }
        public string Text { get; set; }
        public double FontSize { get; set; }
        public FontFamily FontFamily { get; set; }
        public FontStyle FontStyle { get; set; }
        public FontWeight FontWeight { get; set; }
        public Brush Foreground { get; set; }
        /// <summary>
        /// The plain text metric: 0.6 x font size a character wide, 1.2 x font size high.
        /// </summary>
        internal override Size Measure()
        {
            return new Size(0.6 * FontSize * Text.Length, 1.2 * FontSize);
        }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
        public Stretch Stretch { get; set; }
    }

    public abstract class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection { Owner = this };
        }
        public Brush Background { get; set; }
        public UIElementCollection Children { get; private set; }
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }

    public class Canvas : Panel
    {
    }

    public class Grid : Panel
    {
        public Grid()
        {
            RowDefinitions = new RowDefinitionCollection();
            ColumnDefinitions = new ColumnDefinitionCollection();
        }
        public RowDefinitionCollection RowDefinitions { get; private set; }
        public ColumnDefinitionCollection ColumnDefinitions { get; private set; }
        public static void SetRow(FrameworkElement element, int value)
        {
            element.Attached["Grid.Row"] = value;
        }
        public static void SetColumn(FrameworkElement element, int value)
        {
            element.Attached["Grid.Column"] = value;
        }
    }

    public static class ToolTipService
    {
        public static void SetToolTip(DependencyObject element, object value)
        {
            element.Attached["ToolTip"] = value;
        }
        public static object GetToolTip(DependencyObject element)
        {
            object value;
            element.Attached.TryGetValue("ToolTip", out value);
            return value;
        }
    }

    /// <summary>
    /// The host queues the answers (a path, or null for cancel); nothing queued is a cancel.
    /// </summary>
    internal static class FileDialogs
    {
        internal static readonly Queue<string> Answers = new Queue<string>();
        internal static string Next()
        {
            return Answers.Count > 0 ? Answers.Dequeue() : null;
        }
    }

    public sealed class OpenFileDialog
    {
        /// <summary>
        /// Filter and FilterIndex are stored but ignored: any queued path is answered.
        /// Silverlight's dialog lists only files that match the filter.
        /// </summary>
        public string Filter { get; set; }
        public int FilterIndex { get; set; }
        public FileInfo File { get; private set; }
        public bool? ShowDialog()
        {
            string path = FileDialogs.Next();
            File = path != null ? new FileInfo(path) : null;
            return path != null;
        }
    }

    public sealed class SaveFileDialog
    {
        private string path;
        public string Filter { get; set; }
        public int FilterIndex { get; set; }
        public string SafeFileName { get { return Path.GetFileName(path); } }
        public bool? ShowDialog()
        {
            path = FileDialogs.Next();
            return path != null;
        }
        public Stream OpenFile()
        {
            return new FileStream(path, FileMode.Create, FileAccess.Write);
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class Selector : ItemsControl
    {
        private int selectedIndex = -1;
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value)
                    return;
                selectedIndex = value;
                Control.DropHiddenFocus();
                Fire("SelectionChanged", new SelectionChangedEventArgs { OriginalSource = this });
            }
        }
        public object SelectedItem { get { return selectedIndex >= 0 && selectedIndex < Items.Count ? Items[selectedIndex] : null; } }
        public event SelectionChangedEventHandler SelectionChanged { add { On("SelectionChanged", value, true); } remove { On("SelectionChanged", value, false); } }
        internal virtual void ItemAdded()
        {
        }
    }

    public sealed class Popup : FrameworkElement
    {
        private UIElement child;
        public UIElement Child
        {
            get { return child; }
            set
            {
                child = value;
                value.parent = this;
            }
        }
        /// <summary>
        /// Opening only changes what Shows reports. This stub has no Opened or Closed events, which
        /// Silverlight's Popup raises.
        /// </summary>
        public bool IsOpen { get; set; }
        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }
        internal override bool Shows(UIElement child)
        {
            return IsOpen;
        }
    }
}
