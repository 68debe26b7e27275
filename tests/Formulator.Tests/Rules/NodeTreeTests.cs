/*
 * Tests ParentNode's child links, the size calculation of lines and frames, and the geometric
 * searches that map areas and points to children and positions. Line wraps a single top-level line
 * loaded by Trees.Load, with its children given as Trees elements. In these trees each character
 * adds 6 to a text's width: ab is 12 and abcd is 24.
 */
using System.Linq;
using System.Windows;
using DallaRio.Formulator.SLPlugin.Nodes;
using Xunit;

namespace Formulator.Tests.Rules
{
    /// <summary>
    /// Child links of ParentNode, layout of lines and frames, the visible-edge search and the
    /// position-from-point rules of lines and texts.
    /// </summary>
    public class NodeTreeTests
    {
        private static readonly Rect Client = new Rect(0, 0, 1000, 1000);

        private static LineNode Line(params string[] children)
        {
            // Returns the root's first child, the line itself, so tests can address its children
            // directly.
            return (LineNode)Trees.Load(Trees.E("line", 20, 20, 200, 32, children)).Root.FirstNode;
        }

        [Fact]
        public void InsertsKeepParentAndSiblingLinks()
        {
            LineNode line = new LineNode();
            Node[] order = { new TextNode(), new TextNode(), new TextNode(), new TextNode() };
            // Children are added out of order: at the end, at index 0, and after a given sibling.
            // They must still end up in order 0 to 3, with parent, previous and next links, and
            // null neighbours at both ends.
            line.AddChild(order[1]);
            line.InsertChild(0, order[0]);
            line.AddChild(order[3]);
            line.AddChildAfter(order[2], order[1]);
            for (int i = 0; i < 4; i++)
            {
                Assert.Same(order[i], line.GetChild(i));
                Assert.Same(line, order[i].ParentNode);
                Assert.Same(i > 0 ? order[i - 1] : null, order[i].PrevNode);
                Assert.Same(i < 3 ? order[i + 1] : null, order[i].NextNode);
            }
        }

        [Fact]
        public void LinesLayChildrenLeftToRightAndFramesStackLinesInsideTheirIndents()
        {
            RootNode root = Trees.Load(Trees.E("line", 0, 0, 1, 1, Trees.T("ab", 50, 7), Trees.E("formula", 0, 0, 24, 40), Trees.T("c", 0)),
                Trees.E("line", 0, 0, 1, 1, Trees.T("defg", 0))).Root;
            // Full recalculation ignores the lefts given to the children. With ab 12 wide, the
            // formula 24 and c 6, the lefts become 0, 12 and 36 and the line is 12 + 24 + 6 = 42
            // wide. The line is as tall as the 40-high formula. The first line sits at 20 and the
            // second at 20 + 40 = 60, and the root is 40 wider than its widest line.
            root.RecalculateSizeFull();
            LineNode line = (LineNode)root.FirstNode;
            Assert.Equal(new[] { 0.0, 12, 36 }, new[] { line.GetChild(0).Left, line.GetChild(1).Left, line.GetChild(2).Left });
            Assert.Equal(new[] { 42.0, 40 }, new[] { line.Width, line.Height });
            Assert.Equal(new[] { 20.0, 60 }, new[] { line.Top, root.LastNode.Top });
            Assert.Equal(new[] { 82.0, 92 }, new[] { root.Width, root.Height });
        }

        [Fact]
        public void RecalcFlagCarriesASizeChangeUpToTheRoot()
        {
            RootNode root = Trees.Load(Trees.E("line", 20, 20, 32, 32, Trees.T("ab", 0))).Root;
            root.RecalculateSizeFull();
            TextNode text = (TextNode)((LineNode)root.FirstNode).FirstNode;
            // After the change to abcd, RecalculateSize(false) updates only the text's width, to
            // 24, leaving the line at 12 and the root at 52. RecalculateSize(true) carries the
            // change up: the line becomes 24 and the root 64, still 40 wider.
            text.Text = "abcd";
            text.RecalculateSize(false);
            Assert.Equal(new[] { 24.0, 12, 52 }, new[] { text.Width, root.FirstNode.Width, root.Width });
            text.RecalculateSize(true);
            Assert.Equal(new[] { 24.0, 64 }, new[] { root.FirstNode.Width, root.Width });
        }

        [Fact]
        public void VisibleEdgeFindsTheChildrenOverlappingTheArea()
        {
            Node first, last;
            LineNode line = Line(Trees.T("aa", 0), Trees.T("bb", 12), Trees.T("cc", 24), Trees.T("dd", 36), Trees.T("ee", 48));
            // The children are 12 wide each. A rectangle from x 15 to 25 is expected to meet
            // children 1 and 2, and the return value is the first one's index. A rectangle from 0
            // to 5 meets only child 0. An empty line returns -1 with null children.
            Assert.Equal(1, line.GetVisibleEdge(new Rect(15, 0, 10, 10), new Point(0, 0), out first, out last));
            Assert.Equal(new[] { line.GetChild(1), line.GetChild(2) }, new[] { first, last });
            Assert.Equal(0, line.GetVisibleEdge(new Rect(0, 0, 5, 10), new Point(0, 0), out first, out last));
            Assert.Equal(new[] { line.GetChild(0), line.GetChild(0) }, new[] { first, last });
            Assert.Equal(-1, new LineNode().GetVisibleEdge(Client, new Point(0, 0), out first, out last));
            Assert.Null(first);
            RootNode root = Trees.Lines();
            Assert.Equal(1, root.GetVisibleEdge(new Rect(0, 35, 100, 5), new Point(0, 0), out first, out last));
            Assert.Equal(new[] { root.GetChild(1), root.GetChild(1) }, new[] { first, last });
            Assert.Equal(0, root.GetVisibleEdge(new Rect(0, 0, 100, 25), new Point(0, 0), out first, out last));
            Assert.Equal(new[] { root.GetChild(0), root.GetChild(0) }, new[] { first, last });
        }

        [Fact]
        public void LinePositionIsTheNearestChildBoundary()
        {
            LineNode line = Line(Trees.T("ab", 0), Trees.T("c", 12), Trees.T("de", 18));
            // With the line at x 20, the child boundaries lie at 20, 32, 38 and 50. x 34 is
            // nearest 32, giving position 1, and x 49 is nearest 50, giving position 3. An empty
            // line gives 0.
            Assert.Equal(1, line.GetPosFromPoint(Client, new Point(34, 25)));
            Assert.Equal(3, line.GetPosFromPoint(Client, new Point(49, 25)));
            Assert.Equal(0, new LineNode().GetPosFromPoint(Client, new Point(49, 25)));
        }

        [Fact]
        public void TextPositionSnapsToTheNearerCharacterEdge()
        {
            LineNode line = Line(Trees.T("abcd", 0), Trees.T("a", 24), Trees.T("zz", 30, 0, 0x100));
            TextNode text = (TextNode)line.GetChild(0), one = (TextNode)line.GetChild(1);
            // abcd spans x 20 to 44 with character edges every 6. x 22 snaps to 0, x 36 to the
            // nearer edge 38 (offset 3), and x 90, past the end, to 4. For the one-character text
            // at 44 to 50 the midpoint is 47, so x 46 gives 0 and x 48 gives 1.
            Assert.Equal(new[] { 0, 3, 4 }, new[] { 22.0, 36, 90 }.Select(x => text.GetPosFromPoint(new Point(x, 25))));
            Assert.Equal(new[] { 0, 1 }, new[] { one.GetPosFromPoint(new Point(46, 25)), one.GetPosFromPoint(new Point(48, 25)) });
            Assert.Equal(0, ((TextNode)line.GetChild(2)).GetPosFromPoint(new Point(90, 25)));
        }

        [Fact]
        public void TextPositionOnTheLeftOfTheLastCharacterGoesBeforeIt()
        {
            TextNode text = (TextNode)Line(Trees.T("abcd", 0)).FirstNode;
            // x 39 lies just right of the edge at 38, in the left half of the last character (38
            // to 44), so it snaps to offset 3.
            Assert.Equal(3, text.GetPosFromPoint(new Point(39, 25)));
        }
    }
}
