// Stand-in for fmljuiceLib.FmlEngineClass, the formula engine of the maker's COM library, which no
// registry serves: this part lays the document out with plain metrics (a character 0.6 x font size
// wide, a line 1.2 x font size high), writes the layout dump FmlDocument.LoadXMLDump reads and draws
// the images, and keeps indents, symbol sizes and the toolbar strips.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace fmljuiceLib
{
    public partial class FmlEngineClass
    {
        /// <summary>
        /// A laid-out element: its dump element, width, height and the height of its centre line,
        /// on which the items of a line are aligned.
        /// </summary>
        private class Box
        {
            public XElement E;
            public double W, H, C;
        }

        private static readonly string[] LargeOps = { "∑", "∏", "∫" };
        private double[] indents = { 20, 20, 20, 20 };
        private double[] sizes = { 17, 12, 9, 6 };

        public void GetIndents(out double left, out double top, out double right, out double bottom)
        {
            left = indents[0];
            top = indents[1];
            right = indents[2];
            bottom = indents[3];
        }

        public void SetIndents(double left, double top, double right, double bottom)
        {
            indents = new[] { left, top, right, bottom };
        }

        /// <summary>
        /// Sets a symbol size: 0 large symbol, 1 regular, 2 subscript, 3 sub-subscript.
        /// </summary>
        public void SetSymbolSize(int type, double size)
        {
            sizes[type] = size;
        }

        public void GetXmlDump(out string dump)
        {
            Box line = Line(doc, 1);
            XElement root = new XElement("frame", Place(line, indents[0], indents[1]));
            Place(new Box { E = root, W = indents[0] + line.W + indents[2], H = indents[1] + line.H + indents[3] }, 0, 0);
            dump = root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// A blank strip of the toolbar's buttons, 32 px a button, as 24-bit RGB bits.
        /// </summary>
        public void GetSubSetImage(uint toolbarId, uint index, out int width, out int height, out int stride, out uint format, out object bits)
        {
            width = 32 * ButtonIds[toolbarId].Length;
            height = 32;
            stride = width * 3;
            format = (uint)PixelFormat.Format24bppRgb;
            bits = Enumerable.Repeat((byte)255, stride * height).ToArray();
        }

        /// <summary>
        /// The formula drawn from the dump's texts and figures, scaled by dpi/96, as a bmp, gif,
        /// jpeg or png file's bytes.
        /// </summary>
        public void ExportImage(string format, int dpi, out object img)
        {
            ImageFormat imageFormat;
            switch (format.ToLowerInvariant())
            {
                case "bmp": imageFormat = ImageFormat.Bmp; break;
                case "gif": imageFormat = ImageFormat.Gif; break;
                case "jpg":
                case "jpeg": imageFormat = ImageFormat.Jpeg; break;
                case "png": imageFormat = ImageFormat.Png; break;
                default: throw new ArgumentException("Unsupported image format: " + format);
            }
            string dump;
            GetXmlDump(out dump);
            XElement root = XElement.Parse(dump);
            float scale = dpi / 96f;
            using (Bitmap bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(D(root, "r") * scale)), Math.Max(1, (int)Math.Ceiling(D(root, "b") * scale))))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.ScaleTransform(scale, scale);
                Draw(g, root, 0, 0);
                bmp.Save(ms, imageFormat);
                img = ms.ToArray();
            }
        }

        private static void Draw(Graphics g, XElement parent, float x, float y)
        {
            foreach (XElement e in parent.Elements())
            {
                if (e.Name == "figure")
                {
                    foreach (XElement p in e.Elements())
                        g.DrawLine(Pens.Black, x + D(p, "l"), y + D(p, "t"), x + D(p, "r"), y + D(p, "b"));
                    continue;
                }
                float ex = x + D(e, "l"), ey = y + D(e, "t");
                if (e.Name == "text")
                {
                    FontStyle style = (bool)e.Attribute("fi") ? FontStyle.Italic : FontStyle.Regular;
                    using (Font font = new Font((string)e.Attribute("fn"), D(e, "fsz"), style, GraphicsUnit.Pixel))
                        g.DrawString((string)e.Attribute("v"), font, Brushes.Black, ex + D(e, "x"), ey + D(e, "y"));
                }
                Draw(g, e, ex, ey);
            }
        }

        private static float D(XElement e, string name)
        {
            return (float)(double)e.Attribute(name);
        }

        /// <summary>
        /// Sets an element's l t r b (relative to its parent) and fl; returns the element.
        /// </summary>
        private static XElement Place(Box b, double x, double y)
        {
            b.E.SetAttributeValue("l", Math.Round(x, 2));
            b.E.SetAttributeValue("t", Math.Round(y, 2));
            b.E.SetAttributeValue("r", Math.Round(x + b.W, 2));
            b.E.SetAttributeValue("b", Math.Round(y + b.H, 2));
            b.E.SetAttributeValue("fl", 0);
            return b.E;
        }

        /// <summary>
        /// Font size of a script level: 1 regular, 2 subscript, 3 and deeper sub-subscript.
        /// </summary>
        private double FontSize(int level)
        {
            return sizes[Math.Min(level, 3)];
        }

        /// <summary>
        /// Lays a line's items out left to right on a common centre line; an empty line is one
        /// character wide.
        /// </summary>
        private Box Line(List<Item> line, int level)
        {
            List<Box> boxes = line.Select(i => i.Slots == null ? Text(i, level) : Formula(i, level)).ToList();
            double fs = FontSize(level);
            Box b = new Box { E = new XElement("line"), W = 0.6 * fs, H = 1.2 * fs, C = 0.6 * fs };
            if (boxes.Count == 0)
                return b;
            b.C = boxes.Max(x => x.C);
            b.H = b.C + boxes.Max(x => x.H - x.C);
            b.W = 0;
            foreach (Box box in boxes)
            {
                b.E.Add(Place(box, b.W, b.C - box.C));
                b.W += box.W;
            }
            return b;
        }

        private Box Text(Item text, int level)
        {
            double fs = text.Tag != "mi" && LargeOps.Contains(text.V) ? sizes[0] : FontSize(level);
            bool italic = (text.Tag == "mi" || text.Tag == "ci") && text.V.Length == 1;
            XElement e = new XElement("text", new XAttribute("c", 0), new XAttribute("v", text.V), new XAttribute("x", 0), new XAttribute("y", 0),
                new XAttribute("fsz", fs), new XAttribute("fn", "Times New Roman"), new XAttribute("fb", false), new XAttribute("fi", italic));
            return new Box { E = e, W = 0.6 * fs * text.V.Length, H = 1.2 * fs, C = 0.6 * fs };
        }

        /// <summary>
        /// Lays a template's slot frames out and adds the figure it draws itself: a fraction bar,
        /// a radical sign; scripts go right of the base in the smaller size.
        /// </summary>
        private Box Formula(Item formula, int level)
        {
            string tag = formula.Tag;
            bool scripts = tag == "msup" || tag == "msub" || tag == "msubsup" || tag == "power";
            List<Box> s = formula.Slots.Select((slot, i) => Line(slot, i > 0 && (scripts || tag == "mroot") ? level + 1 : level)).ToList();
            double fs = FontSize(level), g = 0.2 * fs;
            double[] x = new double[s.Count], y = new double[s.Count];
            Box b = new Box { E = new XElement("formula") };
            XElement figure = new XElement("figure");
            if (tag == "mfrac" || tag == "divide")
            {
                b.W = Math.Max(s[0].W, s[1].W) + 2 * g;
                b.C = s[0].H + g;
                b.H = b.C + g + s[1].H;
                x[0] = (b.W - s[0].W) / 2;
                x[1] = (b.W - s[1].W) / 2;
                y[1] = b.C + g;
                figure.Add(PLine(g / 2, b.C, b.W - g / 2, b.C));
            }
            else if (!scripts)
            {
                // msqrt, root, mroot: the index (mroot) at the top left, the sign, the base under the bar.
                double ix = tag == "mroot" ? s[1].W : 0, iy = tag == "mroot" ? s[1].H / 2 : 0, r = 0.6 * fs;
                x[0] = ix + r;
                y[0] = iy + g;
                b.W = x[0] + s[0].W + g;
                b.H = y[0] + s[0].H;
                b.C = y[0] + s[0].C;
                double top = iy + g / 2;
                figure.Add(PLine(ix, iy + 0.6 * (b.H - iy), ix + 0.4 * r, b.H), PLine(ix + 0.4 * r, b.H, ix + r, top), PLine(ix + r, top, b.W, top));
            }
            else
            {
                Box sup = tag == "msub" ? null : s[s.Count - 1], sub = tag == "msub" || tag == "msubsup" ? s[1] : null;
                double top = sup != null ? sup.H / 2 : 0;
                y[0] = top;
                for (int i = 1; i < s.Count; i++)
                {
                    x[i] = s[0].W;
                    y[i] = s[i] == sup ? 0 : top + s[0].H - s[i].H / 2;
                }
                b.W = s[0].W + s.Skip(1).Max(i => i.W);
                b.H = Math.Max(top + s[0].H + (sub != null ? sub.H / 2 : 0), 2 * top);
                b.C = top + s[0].C;
            }
            for (int i = 0; i < s.Count; i++)
            {
                Box frame = new Box { E = new XElement("frame", Place(s[i], 0, 0)), W = s[i].W, H = s[i].H };
                b.E.Add(Place(frame, x[i], y[i]));
            }
            if (figure.HasElements)
                b.E.Add(figure);
            return b;
        }

        private static XElement PLine(double l, double t, double r, double b)
        {
            return new XElement("pline", new XAttribute("l", Math.Round(l, 2)), new XAttribute("t", Math.Round(t, 2)),
                new XAttribute("r", Math.Round(r, 2)), new XAttribute("b", Math.Round(b, 2)), new XAttribute("c", 0));
        }
    }
}
