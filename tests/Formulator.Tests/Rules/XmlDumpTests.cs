/*
 * Loads hand-written layout dumps into an FmlDocument and checks the node tree built from them,
 * the figure primitives drawn onto a Canvas, the errors for tags in the wrong place, and how
 * colour numbers are read. Load makes a new document for each dump. Frame wraps content in a 100
 * by 100 root frame holding one line at the origin, so child positions need no offset to read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using DallaRio.Formulator.SLPlugin;
using DallaRio.Formulator.SLPlugin.Nodes;
using Xunit;

namespace Formulator.Tests.Rules
{
    /// <summary>
    /// FmlDocument.LoadXMLDump: one node per tag, figures into the owner's FigureStorage, colours as
    /// RRGGBB numbers.
    /// </summary>
    public class XmlDumpTests
    {
        /// <summary>
        /// A new document for each dump, so no state from an earlier load can leak into an
        /// assertion.
        /// </summary>
        private static FmlDocument Load(string dump)
        {
            FmlDocument doc = new FmlDocument();
            doc.LoadXMLDump(dump);
            return doc;
        }

        /// <summary>
        /// The line has fl='0' and the same bounds as the frame, both at 0,0. Positions inside it
        /// therefore map straight to canvas coordinates when drawn from (0,0).
        /// </summary>
        private static string Frame(string inner)
        {
            return "<frame l='0' t='0' r='100' b='100'><line l='0' t='0' r='100' b='100' fl='0'>" + inner + "</line></frame>";
        }

        [Fact]
        public void EachTagBuildsItsNodeWithPositionFlagsAndFont()
        {
            FmlDocument doc = Load("<frame l='1' t='2' r='101' b='52'><line l='20' t='20' r='60' b='40' fl='0'>"
                + "<text c='0' v='ab' x='1' y='9' fsz='10' fn='Arial' fb='true' fi='1' l='0' t='0' r='12' b='12' fl='1024'/>"
                + "<formula l='12' t='0' r='30' b='20' fl='2'><frame l='0' t='0' r='18' b='20' fl='0'><line l='0' t='0' r='18' b='20' fl='0'/></frame></formula>"
                + "<text c='0' l='30' t='0' r='36' b='12' fl='0'/></line></frame>");
            // The frame's l/t/r/b become a Rect of left, top, width and height: 101 − 1 = 100 wide
            // and 52 − 2 = 50 high.
            Assert.Equal(new Rect(1, 2, 100, 50), doc.Root.Pos);
            LineNode line = Assert.IsType<LineNode>(doc.Root.FirstNode);
            Assert.Equal(new Rect(20, 20, 40, 20), line.Pos);
            TextNode text = Assert.IsType<TextNode>(line.FirstNode);
            Assert.Equal("ab", text.Text);
            Assert.Equal(new Point(1, 9), text.Origin);
            Assert.Equal(10, text.FontSize);
            Assert.Equal("Arial", text.FontFamily.Source);
            Assert.Equal(FontWeights.Bold, text.FontWeight);
            Assert.Equal(FontStyles.Italic, text.FontStyle);
            // This text's fl is 1024, and the test expects that flag alone to make it hidden. Its
            // fb='true' and fi='1' above are both read as set.
            Assert.True(text.isHidden());
            FormulaNode formula = Assert.IsType<FormulaNode>(line.GetChild(1));
            // The formula's fl='2' is expected to mark it stretchy. Its slots are nested frame and
            // line nodes, one level each.
            Assert.True(formula.isStretchy());
            Assert.IsType<LineNode>(Assert.IsType<FrameNode>(formula.FirstNode).FirstNode);
            // The last text tag has no v attribute and still loads, with an empty Text.
            Assert.Equal("", ((TextNode)line.LastNode).Text);
            // A fresh load leaves the caret at the start of the first line.
            Assert.Equal("0,0", doc.Root.SaveSelectionInfo());
            // Loading again on the same document replaces the whole tree. The result is one empty
            // line, not the earlier nodes plus new ones.
            doc.LoadXMLDump(Frame(""));
            Assert.Equal(1, doc.Root.ChildCount);
            Assert.Equal(0, ((LineNode)doc.Root.FirstNode).ChildCount);
        }

        [Fact]
        public void FigureItemsGoToTheOwnerAndDrawInOrder()
        {
            // Every figure point is drawn shifted by the formula's l,t of (10,5). The text's own
            // figure goes into that text's storage, not the formula's.
            FmlDocument doc = Load(Frame("<formula l='10' t='5' r='50' b='45' fl='0'><figure>"
                + "<pline l='0' t='20' r='40' b='20' c='16711680'/><prect l='2' t='0' r='12' b='4' c='0' a='1'/><prect l='0' t='0' r='5' b='5' c='0' a='0'/>"
                + "<ptext c='255' x='5' y='10' v='+' fsz='12' fn='Symbol' fb='0' fi='1'/>"
                + "<pbspl c='0'><item tp='6' x='1' y='1'/><item tp='2' x='2' y='2'/><item tp='3' x='3' y='3'/><item tp='4' x='4' y='4'/>"
                + "<item tp='4' x='5' y='5'/><item tp='4' x='6' y='6'/><item tp='4' x='7' y='7'/><item tp='5' x='8' y='8'/><item tp='7' x='9' y='9'/></pbspl>"
                + "</figure></formula><text c='0' v='s' x='0' y='0' fsz='10' fn='Arial' fb='0' fi='0' l='40' t='0' r='46' b='12' fl='0'>"
                + "<figure><pline l='0' t='0' r='1' b='1' c='0'/></figure></text>"));
            LineNode line = (LineNode)doc.Root.FirstNode;
            Assert.Equal(2, line.ChildCount);
            // The text's single pline is kept in its own FigureStorage.
            Assert.Equal(1, ((TextNode)line.LastNode).Figures.GetGraphPrimNumber());
            Canvas canvas = new Canvas();
            line.FirstNode.Draw(canvas, new Point(0, 0));
            // Only the formula is drawn, so the five children are its five figure items, in dump
            // order: pline, two prects, ptext and pbspl.
            Assert.Equal(5, canvas.Children.Count);
            Line l = (Line)canvas.Children[0];
            // The pline from (0,20) to (40,20) lands at (10,25) to (50,25). Colour 16711680 is
            // 0xFF0000, so red reads 255.
            Assert.Equal(new[] { 10.0, 25, 50, 25 }, new[] { l.X1, l.Y1, l.X2, l.Y2 });
            Assert.Equal(255, ((SolidColorBrush)l.Stroke).Color.R);
            Rectangle round = (Rectangle)canvas.Children[1];
            // With a='1' the radii equal the rectangle's own size: r − l = 10 and b − t = 4. The
            // next prect, with a='0', has radius 0.
            Assert.Equal(new[] { 12.0, 5, 10, 4 }, new[] { round.Margin.Left, round.Margin.Top, round.RadiusX, round.RadiusY });
            Assert.Equal(0, ((Rectangle)canvas.Children[2]).RadiusX);
            TextBlock tb = (TextBlock)canvas.Children[3];
            // ptext x 5 and y 10 plus the offset give a margin of (15,15); fsz gives the font size
            // and fi='1' gives italic.
            Assert.Equal(new[] { 15.0, 15, 12 }, new[] { tb.Margin.Left, tb.Margin.Top, tb.FontSize });
            Assert.Equal(FontStyles.Italic, tb.FontStyle);
            PathFigure fig = ((PathGeometry)((Path)canvas.Children[4]).Data).Figures[0];
            // The first item (1,1) becomes the start point (11,6). The line segment checked next
            // is item (3,3), moved to (13,8).
            Assert.Equal(new Point(11, 6), fig.StartPoint);
            Assert.Equal(new Point(13, 8), ((LineSegment)fig.Segments[1]).Point);
            BezierSegment curve = (BezierSegment)fig.Segments[2];
            Assert.Equal(new[] { new Point(14, 9), new Point(15, 10), new Point(16, 11) }, new[] { curve.Point1, curve.Point2, curve.Point3 });
            curve = (BezierSegment)fig.Segments[3];
            // The middle point of this curve is (10,5), which is the offset alone. The closing
            // line segment leads back to the start point (11,6).
            Assert.Equal(new[] { new Point(17, 12), new Point(10, 5), new Point(18, 13) }, new[] { curve.Point1, curve.Point2, curve.Point3 });
            Assert.Equal(new Point(11, 6), ((LineSegment)fig.Segments[4]).Point);
        }

        [Fact]
        public void BoldTextIsDrawnBold()
        {
            Canvas canvas = new Canvas();
            Load(Frame("<text c='0' v='ab' x='0' y='0' fsz='10' fn='Arial' fb='1' fi='0' l='0' t='0' r='12' b='12' fl='0'/>")).Root.Draw(canvas, new Point(0, 0));
            Assert.Equal(FontWeights.Bold, ((TextBlock)canvas.Children[0]).FontWeight);
        }

        [Fact]
        public void UnknownTagsAndAFigureOutsideFormulaOrTextThrow()
        {
            // The tests compare whole exception messages, so any change to the wording or spelling
            // in the loader breaks them.
            Assert.Equal("Unknown tag: box", Assert.Throws<Exception>(() => Load(Frame("<box/>"))).Message);
            Assert.Equal("Unknown tag: pcircle", Assert.Throws<Exception>(() =>
                Load(Frame("<formula l='0' t='0' r='1' b='1' fl='0'><figure><pcircle/></figure></formula>"))).Message);
            // A figure placed directly in a line throws, because only formula and text take
            // figures.
            Assert.Equal("Invalid server responce: unexpected tag figures parent",
                Assert.Throws<Exception>(() => Load(Frame("<figure/>"))).Message);
        }

        [Fact]
        public void ColourNumbersReadAsOpaqueRedGreenBlue()
        {
            // 1056816 is 0x102030. The test expects it to read as red 0x10, green 0x20 and blue
            // 0x30, with alpha always 255.
            LineNode line = (LineNode)Load(Frame("<text c='1056816' l='0' t='0' r='1' b='1' fl='0'/><text c='255' l='0' t='0' r='1' b='1' fl='0'/>")).Root.FirstNode;
            Assert.Equal(Color.FromArgb(255, 0x10, 0x20, 0x30), ((TextNode)line.GetChild(0)).TextColor);
            Assert.Equal(Color.FromArgb(255, 0, 0, 255), ((TextNode)line.GetChild(1)).TextColor);
        }
    }
}
