// Stand-in for Silverlight's System.Windows.Browser (the HTML bridge): the page address and the
// scriptable object the host reads; Eval prints the script on one line instead of running it.
using System.Collections.Generic;

namespace System.Windows.Browser
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ScriptableTypeAttribute : Attribute
    {
    }
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public sealed class ScriptableMemberAttribute : Attribute
    {
    }

    public class ScriptObject
    {
        /// <summary>
        /// GetProperty and Invoke here return null for any name and reach no page. Silverlight
        /// reads the script property and calls the script method.
        /// </summary>
        public object GetProperty(string name)
        {
            return null;
        }
        public object Invoke(string name, params object[] args)
        {
            return null;
        }
    }
    public sealed class HtmlDocument : ScriptObject
    {
        public Uri DocumentUri { get { return HtmlPage.PageUri; } }
    }
    public sealed class HtmlWindow : ScriptObject
    {
        public object Eval(string code)
        {
            Console.WriteLine("Eval: " + code.Replace("\r", "\\r").Replace("\n", "\\n"));
            return null;
        }
    }
    public sealed class BrowserInformation
    {
        /// <summary>
        /// Always Netscape; Silverlight reports the hosting browser.
        /// </summary>
        public string Name { get { return "Netscape"; } }
    }

    public static class HtmlPage
    {
        internal static Uri PageUri;
        internal static readonly Dictionary<string, object> Scriptable = new Dictionary<string, object>();
        private static readonly HtmlDocument document = new HtmlDocument();
        private static readonly HtmlWindow window = new HtmlWindow();
        private static readonly BrowserInformation browser = new BrowserInformation();
        public static HtmlDocument Document { get { return document; } }
        public static HtmlWindow Window { get { return window; } }
        public static BrowserInformation BrowserInformation { get { return browser; } }
        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
            Scriptable[scriptKey] = instance;
        }
    }
}
