using System.Globalization;
using DallaRio.Formulator.SLPlugin;
using DallaRio.Formulator.SLPlugin.Nodes;

namespace Formulator.Tests.Rules
{
    /// <summary>
    /// Small formula trees loaded from dumps. Texts have font size 10, so with the stand-in's metric
    /// a character is 6 wide and a text 12 high. Positions are relative to the parent.
    /// </summary>
    internal static class Trees
    {
        public static string T(string v, double l, double t = 0, int fl = 0)
        {
            return string.Format(CultureInfo.InvariantCulture,
                "<text c='0' v='{0}' x='0' y='0' fsz='10' fn='Arial' fb='0' fi='0' l='{1}' t='{2}' r='{3}' b='{4}' fl='{5}'/>",
                v, l, t, l + 6 * v.Length, t + 12, fl);
        }

        public static string E(string tag, double l, double t, double r, double b, params string[] children)
        {
            return string.Format(CultureInfo.InvariantCulture, "<{0} l='{1}' t='{2}' r='{3}' b='{4}' fl='0'>{5}</{0}>",
                tag, l, t, r, b, string.Concat(children));
        }

        public static FmlDocument Load(params string[] lines)
        {
            FmlDocument doc = new FmlDocument();
            doc.LoadXMLDump(E("frame", 0, 0, 200, 100, lines));
            return doc;
        }

        public static RootNode At(RootNode root, string sel)
        {
            root.LoadSelectionInfo(sel);
            return root;
        }

        /// <summary>
        /// One line at (20,20): "ab cd" 0..30, "+" 30..36, "xy" 36..48, read-only "pq" 48..60.
        /// </summary>
        public static RootNode Plain(string sel = "0,0")
        {
            return At(Load(E("line", 20, 20, 80, 32, T("ab cd", 0), T("+", 30), T("xy", 36), T("pq", 48, 0, 0x1000))).Root, sel);
        }

        /// <summary>
        /// One line at (20,20): "a", a fraction at 26..50 (numerator "xy" at (29,22), denominator
        /// "zw" at (29,46), both 12 wide), "b" at 50..56.
        /// </summary>
        public static RootNode Fraction(string sel = "0,0")
        {
            return At(Load(E("line", 20, 20, 56, 60, T("a", 0, 14),
                E("formula", 6, 0, 30, 40,
                    E("frame", 0, 0, 24, 16, E("line", 3, 2, 21, 14, T("xy", 0))),
                    E("frame", 0, 24, 24, 40, E("line", 3, 2, 21, 14, T("zw", 0)))),
                T("b", 30, 14))).Root, sel);
        }

        /// <summary>
        /// Lines "abcd", "efgh", "ijkl" at x 20..44, tops 20, 32, 44, and an empty line 20..40 at 56.
        /// </summary>
        public static RootNode Lines(string sel = "0,0")
        {
            return At(Load(E("line", 20, 20, 44, 32, T("abcd", 0)), E("line", 20, 32, 44, 44, T("efgh", 0)),
                E("line", 20, 44, 44, 56, T("ijkl", 0)), E("line", 20, 56, 40, 68)).Root, sel);
        }
    }
}
