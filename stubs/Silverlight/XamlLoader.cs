// Stand-in for Silverlight's runtime XAML loading (Application.LoadComponent): reads the XAML embedded in
// the component's assembly and builds the element tree by reflection; the root element is the component.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Load reads the resource named in the URI and fills the given component from its root; Fill
    /// then sets attributes and builds child elements through Build and AddContent, and puts each
    /// x:Name into one dictionary that becomes the component's NameScope. Unlike Silverlight, which
    /// finds a content property through ContentPropertyAttribute, child elements go to the first
    /// property listed in ContentProperties, and attribute values pass through Convert's short list
    /// of types.
    /// </summary>
    internal static class XamlLoader
    {
        private const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly string[] Namespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Controls.Primitives",
            "System.Windows.Media", "System.Windows.Media.Animation", "System.Windows.Media.Imaging", "System.Windows.Shapes" };
        private static readonly string[] ContentProperties = { "Children", "Items", "KeyFrames", "Content", "Child" };

        /// <summary>
        /// uri is "/AssemblyName;component/File.xaml", the file being the manifest resource's name.
        /// </summary>
        internal static void Load(object component, Uri uri)
        {
            string[] parts = uri.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            XElement root;
            using (Stream s = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
                root = XElement.Load(s);
            Dictionary<string, object> names = new Dictionary<string, object>();
            if (component is FrameworkElement)
                ((FrameworkElement)component).NameScope = names;
            Fill(component, root, component, names);
        }

        /// <summary>
        /// The default namespace maps to the stand-in's System.Windows namespaces; a clr-namespace prefix
        /// to that namespace of the stand-in, whatever assembly it names.
        /// </summary>
        private static Type TypeOf(string ns, string name)
        {
            Assembly asm = typeof(XamlLoader).Assembly;
            if (ns.StartsWith("clr-namespace:"))
                return asm.GetType(ns.Substring(14).Split(';')[0] + "." + name, true);
            foreach (string n in Namespaces)
                if (asm.GetType(n + "." + name) != null)
                    return asm.GetType(n + "." + name);
            throw new TypeLoadException("Unknown XAML element " + name);
        }

        private static object Build(XElement el, object component, Dictionary<string, object> names)
        {
            object obj = Activator.CreateInstance(TypeOf(el.Name.NamespaceName, el.Name.LocalName));
            Fill(obj, el, component, names);
            return obj;
        }

        private static void Fill(object obj, XElement el, object component, Dictionary<string, object> names)
        {
            Type type = obj.GetType();
            foreach (XAttribute a in el.Attributes())
            {
                string n = a.Name.LocalName;
                int dot = n.IndexOf('.');
                if (a.IsNamespaceDeclaration || (a.Name.NamespaceName == X && n != "Name"))
                    continue;
                if (n == "Name")
                {
                    names[a.Value] = obj;
                    if (obj is FrameworkElement)
                        ((FrameworkElement)obj).Name = a.Value;
                }
                else if (dot > 0)
                {
                    MethodInfo set = TypeOf("", n.Substring(0, dot)).GetMethod("Set" + n.Substring(dot + 1));
                    set.Invoke(null, new[] { obj, Convert(a.Value, set.GetParameters()[1].ParameterType) });
                }
                else if (type.GetEvent(n) != null)
                {
                    EventInfo ev = type.GetEvent(n);
                    MethodInfo m = component.GetType().GetMethod(a.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, component, m));
                }
                else
                {
                    PropertyInfo p = type.GetProperty(n);
                    p.SetValue(obj, Convert(a.Value, p.PropertyType));
                }
            }
            foreach (XElement c in el.Elements())
            {
                string n = c.Name.LocalName;
                if (n.IndexOf('.') < 0)
                {
                    AddContent(obj, Build(c, component, names));
                    continue;
                }
                // A property element: its children go into the property's dictionary or list, or become its value.
                PropertyInfo p = type.GetProperty(n.Substring(n.IndexOf('.') + 1));
                foreach (XElement v in c.Elements())
                {
                    object item = Build(v, component, names);
                    object cur = p.GetValue(obj);
                    if (cur is IDictionary)
                        ((IDictionary)cur).Add((string)v.Attribute(XName.Get("Key", X)) ?? (string)v.Attribute(XName.Get("Name", X)), item);
                    else if (cur is IList)
                        ((IList)cur).Add(item);
                    else
                        p.SetValue(obj, item);
                }
            }
        }

        /// <summary>
        /// The content property is the first of Children, Items, KeyFrames, Content, Child the type has.
        /// </summary>
        private static void AddContent(object parent, object child)
        {
            foreach (string n in ContentProperties)
            {
                PropertyInfo p = parent.GetType().GetProperty(n);
                if (p == null)
                    continue;
                if (typeof(IList).IsAssignableFrom(p.PropertyType))
                    ((IList)p.GetValue(parent)).Add(child);
                else
                    p.SetValue(parent, child);
                return;
            }
            throw new InvalidOperationException(parent.GetType().Name + " has no content property");
        }

        private static object Convert(string s, Type t)
        {
            if (t == typeof(string) || t == typeof(object))
                return s;
            if (t.IsEnum)
                return Enum.Parse(t, s);
            // Only a color name found on Colors converts here; Silverlight also accepts hex forms
            // such as #FF0000.
            if (t == typeof(Brush))
                return new SolidColorBrush((Color)typeof(Colors).GetProperty(s).GetValue(null));
            if (t == typeof(Thickness))
            {
                double[] v = Array.ConvertAll(s.Split(','), Number);
                return v.Length == 1 ? new Thickness(v[0]) : new Thickness(v[0], v[1], v[2], v[3]);
            }
            if (t == typeof(GridLength))
                return s == "Auto" ? GridLength.Auto : s.EndsWith("*") ? new GridLength(s == "*" ? 1 : Number(s.TrimEnd('*')), GridUnitType.Star) : new GridLength(Number(s));
            if (t == typeof(KeyTime))
                return KeyTime.FromTimeSpan(TimeSpan.Parse(s, CultureInfo.InvariantCulture));
            // Only Forever is accepted; Silverlight also parses counts such as 3x and durations.
            if (t == typeof(RepeatBehavior))
                return s == "Forever" ? RepeatBehavior.Forever : throw new FormatException("RepeatBehavior " + s);
            if (t.IsPrimitive)
                return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            return Activator.CreateInstance(t, s);
        }

        private static double Number(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
