// The plug-in host: plays the browser's and the Silverlight runtime's part for the plug-in on the
// Silverlight stand-in. Arguments: the page address, then init parameters NAME=VALUE. It creates App,
// raises Startup and Loaded, then delivers one input a line from standard input (echoed as "> line")
// and waits until the page is idle. Inputs:
//   type <text> | key [Ctrl+][Shift+][Alt+]<Key>[/<platformKeyCode>] | click <name or tag>
//   choose <name> <index> | mouse down|move|up <x> <y> [shift] | dialog <path>|cancel
//   text <name> <text> | call <Method> [args] | get <Property> | put <Property> <value> | show
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using DallaRio.Formulator.SLPlugin;

namespace PluginHost
{
    public static class Program
    {
        private static Application app;
        private static FrameworkElement root;
        private static string startDir;

        public static int Main(string[] args)
        {
            // The WCF client reads ServiceReferences.ClientConfig: run in a domain whose configuration file it is.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string config = System.IO.Path.Combine(baseDir, "ServiceReferences.ClientConfig");
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                AppDomainSetup setup = new AppDomainSetup { ApplicationBase = baseDir, ConfigurationFile = config };
                return AppDomain.CreateDomain("Plug-in", null, setup).ExecuteAssembly(typeof(Program).Assembly.Location, args);
            }
            startDir = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(baseDir);
            HtmlPage.PageUri = new Uri(args[0]);
            Dictionary<string, string> initParams = args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
            Dispatcher.Ui.Post(() =>
            {
                app = new App();
                app.RaiseStartup(initParams);
                root = (FrameworkElement)app.RootVisual;
                HookCalls(root);
                HookScriptEvents();
                root.Fire("Loaded", new RoutedEventArgs { OriginalSource = root });
            });
            Dispatcher.Ui.RunUntilIdle();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                string input = line;
                Dispatcher.Ui.Post(() => Deliver(input));
                Dispatcher.Ui.RunUntilIdle();
            }
            if (app != null)
                Dispatcher.Ui.Post(app.RaiseExit);
            Dispatcher.Ui.RunUntilIdle();
            return 0;
        }

        /// <summary>
        /// Mono's ClientBase runs completions on the I/O thread; Silverlight's posts them to the caller's
        /// context. The generated client creates its delegates only when null, so pre-filled ones post the
        /// completions to the UI thread and count the calls outstanding. Mono's channel also fails calls
        /// begun while another call is opening it, so it is opened first.
        /// </summary>
        private static void HookCalls(object page)
        {
            object proxy = page.GetType().GetField("proxy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
            ((ICommunicationObject)proxy).Open();
            foreach (FieldInfo f in proxy.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (!f.Name.EndsWith("Delegate") || f.GetValue(proxy) != null)
                    continue;
                MethodInfo m = proxy.GetType().GetMethod("O" + f.Name.Substring(1, f.Name.Length - 9), BindingFlags.Instance | BindingFlags.NonPublic);
                if (f.Name.StartsWith("onBegin"))
                {
                    CallHook hook = new CallHook { Begin = (Func<object[], AsyncCallback, object, IAsyncResult>)Delegate.CreateDelegate(typeof(Func<object[], AsyncCallback, object, IAsyncResult>), proxy, m) };
                    f.SetValue(proxy, Delegate.CreateDelegate(f.FieldType, hook, "Counted"));
                }
                else if (f.FieldType == typeof(SendOrPostCallback))
                {
                    CallHook hook = new CallHook { Completed = (SendOrPostCallback)Delegate.CreateDelegate(typeof(SendOrPostCallback), proxy, m) };
                    f.SetValue(proxy, new SendOrPostCallback(hook.Post));
                }
            }
        }

        private sealed class CallHook
        {
            public Func<object[], AsyncCallback, object, IAsyncResult> Begin;
            public SendOrPostCallback Completed;
            public IAsyncResult Counted(object[] inValues, AsyncCallback callback, object state)
            {
                Dispatcher.Ui.Calls++;
                try
                {
                    return Begin(inValues, callback, state);
                }
                catch
                {
                    Dispatcher.Ui.Calls--;
                    throw;
                }
            }
            public void Post(object state)
            {
                Dispatcher.Ui.Context.Post(s =>
                {
                    try
                    {
                        Completed(s);
                    }
                    finally
                    {
                        Dispatcher.Ui.Calls--;
                    }
                }, state);
            }
        }

        /// <summary>
        /// Page script sees the registered object's events: each is printed when raised.
        /// </summary>
        private static void HookScriptEvents()
        {
            foreach (object obj in HtmlPage.Scriptable.Values)
                foreach (EventInfo ev in obj.GetType().GetEvents(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, new ScriptEvent { Name = ev.Name }, typeof(ScriptEvent).GetMethod("Raised")));
        }

        private sealed class ScriptEvent
        {
            public string Name;
            public void Raised(object sender, EventArgs e)
            {
                Exception error = e.GetType().GetProperty("Error").GetValue(e) as Exception;
                Console.WriteLine("event " + Name + ": Error=" + (error == null ? "null" : error.Message) + " Result=" + Text(e.GetType().GetProperty("Result").GetValue(e)));
            }
        }

        /// <summary>
        /// Host mistakes (unknown command or element) are printed; what the delivered input raises goes the
        /// runtime's way (Application.UnhandledException).
        /// </summary>
        private static void Deliver(string line)
        {
            Action act;
            try
            {
                act = Parse(line);
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
                return;
            }
            if (act != null)
                act();
        }

        private static Action Parse(string line)
        {
            string[] w = line.Split(new[] { ' ' }, 2);
            string rest = w.Length > 1 ? w[1] : "";
            string[] a = rest.Split(' ');
            object script = HtmlPage.Scriptable.Values.FirstOrDefault();
            switch (w[0])
            {
                case "type":
                    TextBox box = Control.Focused as TextBox;
                    if (box == null)
                        throw new Exception("type: no text box has the focus");
                    return () =>
                    {
                        foreach (char c in rest)
                            box.Text += c;
                    };
                case "key":
                    return Key(rest);
                case "click":
                    Button button = Find<Button>(rest);
                    if (!button.IsEnabled || !button.IsShown)
                        return () => Console.WriteLine("click: " + rest + " is disabled");
                    return () =>
                    {
                        button.Focus();
                        // Click is fired right after Focus, with no mouse or key events before it.
                        // A Silverlight Button raises Click itself when it is released under the
                        // mouse, or pressed with Space or Enter.
                        button.Fire("Click", new RoutedEventArgs { OriginalSource = button });
                    };
                case "choose":
                    Selector selector = Find<Selector>(a[0]);
                    if (!selector.IsEnabled || !selector.IsShown)
                        return () => Console.WriteLine("choose: " + a[0] + " is disabled");
                    return () => selector.SelectedIndex = int.Parse(a[1]);
                case "mouse":
                    string ev = a[0] == "down" ? "MouseLeftButtonDown" : a[0] == "up" ? "MouseLeftButtonUp" : a[0] == "move" ? "MouseMove" : throw new Exception("mouse down|move|up");
                    Point pt = new Point(Number(a[1]), Number(a[2]));
                    UIElement canvas = (UIElement)root.FindName("Presentation");
                    return () => WithModifiers(a.Length > 3 && a[3] == "shift" ? ModifierKeys.Shift : ModifierKeys.None,
                        () => canvas.Route(ev, a[0] == "move" ? new MouseEventArgs(pt) : new MouseButtonEventArgs(pt)));
                case "dialog":
                    // The answer waits in the queue for the next dialog shown, so it must come
                    // before the input that opens that dialog. The null return means nothing runs
                    // now.
                    FileDialogs.Answers.Enqueue(rest == "cancel" ? null : System.IO.Path.Combine(startDir, rest));
                    return null;
                case "text":
                    TextBox target = Find<TextBox>(a[0]);
                    string text = rest.Substring(a[0].Length).TrimStart(' ').Replace("\\n", "\n");
                    return () => target.Text = text;
                case "call":
                    MethodInfo m = script.GetType().GetMethod(a[0]);
                    if (m == null || m.GetCustomAttributes(typeof(ScriptableMemberAttribute), true).Length == 0)
                        throw new Exception("no scriptable method " + a[0]);
                    ParameterInfo[] ps = m.GetParameters();
                    string[] values = ps.Length == 0 ? new string[0] : rest.Substring(a[0].Length).TrimStart(' ').Split(new[] { ' ' }, ps.Length);
                    object[] args = ps.Select((p, i) => Value(values[i], p.ParameterType)).ToArray();
                    return () => Script(() => m.Invoke(script, args), m.ReturnType != typeof(void));
                case "get":
                case "put":
                    PropertyInfo prop = script.GetType().GetProperty(a[0]);
                    if (prop == null || prop.GetCustomAttributes(typeof(ScriptableMemberAttribute), true).Length == 0)
                        throw new Exception("no scriptable property " + a[0]);
                    if (w[0] == "get")
                        return () => Script(() => prop.GetValue(script), true);
                    object value = Value(rest.Substring(a[0].Length).TrimStart(' '), prop.PropertyType);
                    return () => Script(() => { prop.SetValue(script, value); return null; }, false);
                case "show":
                    return Show;
                case "":
                    return null;
                default:
                    throw new Exception("unknown input " + w[0]);
            }
        }

        private static Action Key(string spec)
        {
            string[] parts = spec.Split('+');
            ModifierKeys mods = ModifierKeys.None;
            foreach (string m in parts.Take(parts.Length - 1))
                mods |= m == "Ctrl" ? ModifierKeys.Control : (ModifierKeys)Enum.Parse(typeof(ModifierKeys), m);
            string[] k = parts.Last().Split('/');
            Key key = (Key)Enum.Parse(typeof(Key), k[0]);
            int code = k.Length > 1 ? int.Parse(k[1]) : VirtualKey((int)key);
            UIElement source = (UIElement)Control.Focused ?? root;
            return () => WithModifiers(mods, () =>
            {
                source.Route("KeyDown", new KeyEventArgs(key, code));
                source.Route("KeyUp", new KeyEventArgs(key, code));
            });
        }

        /// <summary>
        /// The Windows virtual-key code of a Silverlight Key (the runtime's PlatformKeyCode on Windows).
        /// </summary>
        private static int VirtualKey(int k)
        {
            if (k <= 9)
                return new[] { 0, 8, 9, 13, 16, 17, 18, 20, 27, 32 }[k];
            int[] last = { 17, 19, 29, 55, 67, 79, 82 };
            int[] first = { 33, 45, 48, 65, 112, 96, 109 };
            int[] from = { 10, 18, 20, 30, 56, 68, 80 };
            for (int i = 0; i < last.Length; i++)
                if (k <= last[i])
                    return first[i] + k - from[i];
            return 0;
        }

        private static void WithModifiers(ModifierKeys mods, Action a)
        {
            // Silverlight's Keyboard.Modifiers is read-only and follows the real keys. Here the
            // host sets it for one input and clears it afterwards, even when the input throws.
            Keyboard.Modifiers = mods;
            try
            {
                a();
            }
            finally
            {
                Keyboard.Modifiers = ModifierKeys.None;
            }
        }

        private static void Script(Func<object> call, bool prints)
        {
            object result;
            try
            {
                result = call();
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine("exception: " + ex.InnerException.Message);
                return;
            }
            if (prints)
                Console.WriteLine("= " + Text(result));
        }

        private static object Value(string s, Type t)
        {
            if (t == typeof(Point))
                return new Point(Number(s.Split(',')[0]), Number(s.Split(',')[1]));
            return Convert.ChangeType(s.Replace("\\n", "\n"), t, CultureInfo.InvariantCulture);
        }

        private static double Number(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        private static string Text(object v)
        {
            if (v is double)
                v = Math.Round((double)v, 2);
            return v == null ? "null" : v is IFormattable ? ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture) : v.ToString();
        }

        private static T Find<T>(string key) where T : FrameworkElement
        {
            T found = Tree(root).OfType<T>().FirstOrDefault(e => e.Name == key || (e.Tag != null && e.Tag.ToString() == key));
            if (found == null)
                throw new Exception(typeof(T).Name + " " + key + " not found");
            return found;
        }

        private static IEnumerable<UIElement> Tree(object o)
        {
            if (!(o is UIElement))
                yield break;
            yield return (UIElement)o;
            IEnumerable kids = o is Panel ? ((Panel)o).Children : o is ItemsControl ? ((ItemsControl)o).Items
                : (IEnumerable)new[] { o is ContentControl ? ((ContentControl)o).Content : o is UserControl ? ((UserControl)o).Content : o is Popup ? ((Popup)o).Child : null };
            foreach (object k in kids)
                foreach (UIElement el in Tree(k))
                    yield return el;
        }

        private static void Show()
        {
            foreach (UIElement el in ((Canvas)root.FindName("Presentation")).Children)
                Console.WriteLine(Describe(el));
            TextBox caret = (TextBox)root.FindName("Caret");
            Console.WriteLine("caret " + Text(caret.Margin.Left) + " " + Text(caret.Margin.Top) + " " + Text(caret.Height) + " " + Visible(caret)
                + (Control.Focused == caret ? " focused" : " unfocused"));
            foreach (StackPanel bar in Tree(root).OfType<StackPanel>().Where(p => p.Name != null))
            {
                Console.WriteLine("toolbar " + bar.Name + " " + Visible(bar));
                foreach (Control c in bar.Children.OfType<Control>())
                {
                    ComboBox combo = c as ComboBox;
                    string state = (c.IsEnabled ? " enabled " : " disabled ") + Visible(c);
                    if (combo != null)
                        Console.WriteLine("combo " + combo.Name + " " + combo.SelectedIndex + " " + (combo.SelectedItem is TextBlock ? ((TextBlock)combo.SelectedItem).Text : "-") + state);
                    else
                        Console.WriteLine("button " + c.Tag + state);
                }
            }
            foreach (Popup popup in Tree(root).OfType<Popup>().Where(p => p.IsOpen))
            {
                Console.WriteLine("popup " + Text(popup.HorizontalOffset) + " " + Text(popup.VerticalOffset));
                foreach (Button item in Tree(popup.Child).OfType<Button>())
                    Console.WriteLine("item " + item.Tag + " " + ToolTipService.GetToolTip(item));
            }
            Console.WriteLine("mathml " + ((TextBox)root.FindName("MMLTextBox")).Text.Replace("\r", "").Replace("\n", "\\n"));
            TabControl tabs = Tree(root).OfType<TabControl>().First();
            Console.WriteLine("tab " + tabs.SelectedIndex + " " + ((TabItem)tabs.SelectedItem).Header);
            ScaleTransform scale = (ScaleTransform)root.FindName("Scale");
            Console.WriteLine("scale " + Text(scale.ScaleX) + "," + Text(scale.ScaleY));
        }

        private static string At(Point p)
        {
            return " " + Text(p.X) + "," + Text(p.Y);
        }

        private static string Visible(UIElement el)
        {
            return el.Visibility == Visibility.Visible ? "visible" : "collapsed";
        }

        private static string Describe(UIElement el)
        {
            FrameworkElement fe = (FrameworkElement)el;
            string at = Text(fe.Margin.Left) + " " + Text(fe.Margin.Top);
            if (el is TextBlock)
                return "text \"" + ((TextBlock)el).Text + "\" " + at + " " + Text(((TextBlock)el).FontSize);
            if (el is Rectangle)
                return "rect " + at + " " + Text(fe.Width) + " " + Text(fe.Height) + (((Rectangle)el).Fill != null ? " filled" : "");
            if (el is Line)
            {
                Line l = (Line)el;
                return "line " + Text(l.X1) + " " + Text(l.Y1) + " " + Text(l.X2) + " " + Text(l.Y2);
            }
            string points = "";
            foreach (PathFigure f in ((PathGeometry)((System.Windows.Shapes.Path)el).Data).Figures)
            {
                points += At(f.StartPoint);
                foreach (PathSegment s in f.Segments)
                    points += s is LineSegment ? At(((LineSegment)s).Point) : At(((BezierSegment)s).Point1) + At(((BezierSegment)s).Point2) + At(((BezierSegment)s).Point3);
            }
            return "path" + points;
        }
    }
}
