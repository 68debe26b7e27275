/*
 * Builds the formula tree held by Root from an XML dump. The outer frame element sets the root's
 * rectangle, and LoadChildNodes then turns each nested element into a node, recursing into its
 * children. Figure elements are routed to LoadFigure, which fills a node's figure storage with
 * lines, rectangles, text and paths. Every color attribute goes through ConvertInt2Color. The
 * document also keeps four symbol sizes and a page reference that stays null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using DallaRio.Formulator.SLPlugin.Nodes;
using DallaRio.Formulator.SLPlugin.Graphics;

namespace DallaRio.Formulator.SLPlugin
{
    using FmlElem = IEnumerable<XElement>; 

    /// <summary>
    /// Документ формулы. Содержит корневой узел и размеры символов.
    /// </summary>
    public class FmlDocument
    {
        private RootNode root;
        private Page mainPage;

        // Числовые параметры документа
        private double sizeLargeSymbol;
        private double sizeRegularSymbol;
        private double sizeSubscript;
        private double sizeSubSubscript;

        public RootNode Root { get { return root; } }
        public Page MainPage { get { return mainPage; } set { mainPage = value; } }
        public double SizeLargeSymbol { get { return sizeLargeSymbol; } set { sizeLargeSymbol = value; } }
        public double SizeRegularSymbol { get { return sizeRegularSymbol; } set { sizeRegularSymbol = value; } }
        public double SizeSubscript { get { return sizeSubscript; } set { sizeSubscript = value; } }
        public double SizeSubSubscript { get { return sizeSubSubscript; } set { sizeSubSubscript = value; } }

        public FmlDocument()
        {
            root = new RootNode();
            mainPage = null;

            // Default sizes in descending order: 17 for large symbols, 12 for regular ones, 9 for
            // subscripts and 6 for sub-subscripts.
            sizeLargeSymbol = 17;
            sizeRegularSymbol = 12;
            sizeSubscript = 9;
            sizeSubSubscript = 6;
        }
        
        /// <summary>
        /// Загрузка формулы из xml-дампа
        /// </summary>
        /// <param name="dump"></param>
        public void LoadXMLDump(string dump)
        {
            Root.BeginLoadMathML();

            // The root element must be named frame; otherwise Element returns null and the
            // attribute reads throw.
            XDocument doc = XDocument.Parse(dump);
            XElement frame = doc.Element("frame");
            // Rect built from two corner points normalizes them, so a right edge smaller than the
            // left still yields a positive width.
            Root.Pos = new Rect(
                new Point((double)frame.Attribute("l"), (double)frame.Attribute("t")),
                new Point((double)frame.Attribute("r"), (double)frame.Attribute("b")));
            // Children are attached to Root itself, so the dump's outer frame does not become a
            // separate node.
            LoadChildNodes(doc.Element("frame").Elements(), Root);

            Root.EndLoadMathML();
        }

        /// <summary>
        /// Creates one node per element, attaches it to node, then recurses. Explicit XAttribute
        /// casts to double, int and bool throw when an attribute is missing, so l, t, r, b and fl
        /// are required on every node element.
        /// </summary>
        private void LoadChildNodes(FmlElem elements, Node node)
        {
            foreach (var elem in elements)
            {
                Node current = null;

                // Создание объекта, соответствующего тегу
                switch (elem.Name.ToString())
                {
                    case "frame":
                        current = new FrameNode();
                        break;
                    case "line":
                        current = new LineNode();
                        break;
                    case "formula":
                        current = new FormulaNode();
                        break;
                    case "text":
                        TextNode textNode = new TextNode();
                        // c is always required on text, but the font and position attributes are
                        // read only when v is present. Without v, those properties stay at their
                        // defaults.
                        textNode.TextColor = ConvertInt2Color((int)elem.Attribute("c"));
                        if (elem.Attribute("v") != null)
                        {
                            textNode.Text = (string)elem.Attribute("v");
                            textNode.Origin = new Point((double)elem.Attribute("x"), (double)elem.Attribute("y"));
                            textNode.FontSize = (double)elem.Attribute("fsz");
                            textNode.FontFamily = new FontFamily((string)elem.Attribute("fn"));
                            textNode.FontWeight = ((bool)elem.Attribute("fb")) ? FontWeights.Bold : FontWeights.Normal;
                            textNode.FontStyle = ((bool)elem.Attribute("fi")) ? FontStyles.Italic : FontStyles.Normal;
                        }
                        current = textNode;
                        break;

                    case "figure": // Фигура прикрепляется не в качестве подчиненного объекта
                        // The match is on the exact runtime type name, so subclasses of
                        // FormulaNode or TextNode are rejected here.
                        if (node.GetType().Name == "FormulaNode")
                            LoadFigure(elem.Elements(), ((FormulaNode)node).Figures);
                        else if (node.GetType().Name == "TextNode")
                            LoadFigure(elem.Elements(), ((TextNode)node).Figures);
                        else
                            throw new Exception("Invalid server responce: unexpected tag figures parent");
                        // Skips the rectangle, flag and AddChild steps below, because a figure is
                        // not a child node.
                        continue;

                    default:
                        throw new Exception("Unknown tag: " + elem.Name);
                }

                //Атрибуты, общие для форм
                current.Pos = new Rect(
                    new Point((double)elem.Attribute("l"), (double)elem.Attribute("t")),
                    new Point((double)elem.Attribute("r"), (double)elem.Attribute("b")));

                current.Flag = (int)elem.Attribute("fl");

                ((ParentNode)node).AddChild(current);
                if (elem.HasElements)
                {
                    LoadChildNodes(elem.Elements(), current);
                }
            }
        }

        /// <summary>
        /// Unknown tags throw. Every figure needs the color attribute c.
        /// </summary>
        private void LoadFigure(FmlElem elements, FigureStorage figures)
        {
            foreach (var elem in elements)
            {
                switch (elem.Name.ToString())
                {
                    case "pline":
                        GraphLine line = new GraphLine((double)elem.Attribute("l"), (double)elem.Attribute("t"), (double)elem.Attribute("r"), (double)elem.Attribute("b"));
                        line.LineColor = ConvertInt2Color((int)elem.Attribute("c"));
                        figures.Add(line);
                        break;
                    case "prect":
                        GraphRect rect = new GraphRect((double)elem.Attribute("l"), (double)elem.Attribute("t"), (double)elem.Attribute("r"), (double)elem.Attribute("b"));
                        rect.LineColor = ConvertInt2Color((int)elem.Attribute("c"));
                        if ((int)elem.Attribute("a") > 0) // Закругление углов
                        {
                            rect.RadiusX = (double)elem.Attribute("r") - (double)elem.Attribute("l");
                            rect.RadiusY = (double)elem.Attribute("b") - (double)elem.Attribute("t");
                        }
                        figures.Add(rect);
                        break;
                    case "ptext":
                        GraphText text = new GraphText();
                        text.TextColor = ConvertInt2Color((int)elem.Attribute("c"));
                        text.Origin = new Point((double)elem.Attribute("x"), (double)elem.Attribute("y"));
                        text.Text = (string)elem.Attribute("v");
                        text.FontSize = (double)elem.Attribute("fsz");
                        text.FontFamily = new FontFamily((string)elem.Attribute("fn"));
                        text.FontWeight = ((bool)elem.Attribute("fb")) ? FontWeights.Bold : FontWeights.Normal;
                        text.FontStyle = ((bool)elem.Attribute("fi")) ? FontStyles.Italic : FontStyles.Normal;
                        figures.Add(text);
                        break;
                    case "pbspl":
                        GraphPath path = new GraphPath();
                        path.LineColor = ConvertInt2Color((int)elem.Attribute("c"));
                        PathBSplineSegment bezier = null;
                        int pointIndex = 0;
                        // pointIndex lives across all items of one pbspl element. Item types other
                        // than 2 to 6 are skipped without error.
                        foreach (var pathItem in elem.Elements("item"))
                        {
                            switch ((int)pathItem.Attribute("tp"))
                            {
                                case 2: // PE_MOVETO
                                case 3: // PE_LINETO
                                    {
                                        Point P = new Point();
                                        P.X = (double)pathItem.Attribute("x");
                                        P.Y = (double)pathItem.Attribute("y");
                                        PathLineSegment segment = new PathLineSegment(P);
                                        path.AddSegment(segment);
                                        break;
                                    }
                                case 4: // PE_CURVETO
                                    {
                                        // Three consecutive type-4 items fill Point1, Point2 and
                                        // Point3, and the third adds the segment and resets the
                                        // count. For example, types 2, 4, 4, 4 give one line
                                        // segment followed by one B-spline segment. A curve still
                                        // incomplete when the items end is never added.
                                        if (pointIndex == 0x00)
                                        {
                                            bezier = new PathBSplineSegment();
                                            Point P = new Point();
                                            P.X = (double)pathItem.Attribute("x");
                                            P.Y = (double)pathItem.Attribute("y");
                                            bezier.Point1 = P;
                                            ++pointIndex;
                                        }
                                        else
                                            if (pointIndex == 0x01)
                                            {
                                                Point P = new Point();
                                                P.X = (double)pathItem.Attribute("x");
                                                P.Y = (double)pathItem.Attribute("y");
                                                bezier.Point2 = P;
                                                ++pointIndex;
                                            }
                                            else
                                            {
                                                Point P = new Point();
                                                P.X = (double)pathItem.Attribute("x");
                                                P.Y = (double)pathItem.Attribute("y");
                                                bezier.Point3 = P;
                                                path.AddSegment(bezier);
                                                pointIndex = 0;
                                            }
                                        break;
                                    }
                                // Ends the pending curve early: its Point3 is set and the segment
                                // is added with whatever points were gathered before.
                                case 5: // PE_ECURVETO
                                    {
                                        Point P = new Point();
                                        P.X = (double)pathItem.Attribute("x");
                                        P.Y = (double)pathItem.Attribute("y");
                                        bezier.Point3 = P;
                                        path.AddSegment(bezier);
                                        pointIndex = 0;
                                        break;
                                    }
                                // Sets the path's StartPoint from this item and adds no segment.
                                case 6: // PE_CLOSE
                                    {
                                        Point P = new Point();
                                        P.X = (double)pathItem.Attribute("x");
                                        P.Y = (double)pathItem.Attribute("y");
                                        path.StartPoint = P;
                                        break;
                                    }
                            }
                        }
                        figures.Add(path);
                        break;
                    default:
                        throw new Exception("Unknown tag: " + elem.Name);
                }
            }
        }

        /// <summary>
        /// Преберазует числовойц цвет в формат Color
        /// </summary>
        /// <param name="color"> Шестнадцатиричное число, представляющее собой цвет. Первые два разряда - красный, след. - зеленый, посл. - синий</param>
        protected Color ConvertInt2Color(int color)
        {
            // Formats as at least six hex digits and reads them in pairs as red, green and blue,
            // always opaque. For example, 0x1E90FF gives "1E90FF", so R=30, G=144 and B=255.
            string colorStr = color.ToString("X6");
            return new Color()
            {
                A = 255,
                R = Convert.ToByte(colorStr.Substring(0, 2), 16),
                G = Convert.ToByte(colorStr.Substring(2, 2), 16),
                B = Convert.ToByte(colorStr.Substring(4, 2), 16)
            };
        }
    }
}
