/*
 * Builds small node trees through Trees and checks where RootNode's position searches put the
 * caret or the selection. Results are read back as the string SaveSelectionInfo produces. Click
 * wraps CaretMoveOnClick with a fixed 1000 by 1000 client rectangle at the origin. Positions are
 * comma paths into the tree. A selection is written begin;end;flag, where the flag tells which end
 * holds the caret.
 */
using System.Windows;
using DallaRio.Formulator.SLPlugin.Nodes;
using Xunit;

namespace Formulator.Tests.Rules
{
    /// <summary>
    /// MotionData's searches by position: Up/Down, clicks and shift-clicks, and the selection hit
    /// test, in absolute canvas coordinates.
    /// </summary>
    public class CaretSearchTests
    {
        private static readonly Rect Client = new Rect(0, 0, 1000, 1000);

        private static string Click(RootNode root, bool shift, double x, double y)
        {
            root.CaretMoveOnClick(shift, Client, new Point(x, y));
            return root.SaveSelectionInfo();
        }

        [Fact]
        public void UpDownMovesBetweenTheFractionSlotsAtTheSameX()
        {
            // The caret starts in the second slot of the fraction, and Up moves it to the first
            // slot. A second Up has nowhere to go: it returns false and leaves the selection
            // unchanged. Down brings the caret back.
            RootNode root = Trees.Fraction("0,1,1,0,0,1");
            Assert.True(root.CaretMoveUpDown(true, false));
            Assert.Equal("0,1,0,0,0,1", root.SaveSelectionInfo());
            Assert.False(root.CaretMoveUpDown(true, false));
            Assert.Equal("0,1,0,0,0,1", root.SaveSelectionInfo());
            root.CaretMoveUpDown(false, false);
            Assert.Equal("0,1,1,0,0,1", root.SaveSelectionInfo());
        }

        [Fact]
        public void UpDownGoesToTheNextLineOfTheFrameAndAnEmptyLineTakesTheCaret()
        {
            RootNode root = Trees.Lines("0,0,2");
            root.CaretMoveUpDown(false, false);
            Assert.Equal("1,0,2", root.SaveSelectionInfo());
            Trees.At(root, "2,0,2").CaretMoveUpDown(false, false);
            Assert.Equal("3,0", root.SaveSelectionInfo());
        }

        [Fact]
        public void ClickPutsTheCaretAtTheNearestBoundary()
        {
            RootNode root = Trees.Fraction();
            // Clicks at x 34 and 39 (y 28) land in the first slot at offsets 0 and 1, and a click
            // at x 25 (y 40) hits the line boundary before the fraction. Clicking the same point
            // again returns false. A plain click on a tree with a selection leaves only a caret at
            // 0,3.
            Assert.Equal("0,1,0,0,0,1", Click(root, false, 34, 28));
            Assert.Equal("0,1,0,0,1", Click(root, false, 39, 28));
            Assert.Equal("0,1", Click(root, false, 25, 40));
            Assert.False(root.CaretMoveOnClick(false, Client, new Point(25, 40)));
            Assert.Equal("0,3", Click(Trees.Fraction("0,0;0,2;1"), false, 54, 40));
        }

        [Fact]
        public void ShiftClickIntoASlotSelectsTheFormulaOnlyPastItsMiddle()
        {
            // Both selections start at 0,0. At x 30 the end stays at 0,1, before the fraction; at
            // x 40 it reaches 0,2, taking the whole fraction.
            Assert.Equal("0,0;0,1;1", Click(Trees.Fraction(), true, 30, 50));
            Assert.Equal("0,0;0,2;1", Click(Trees.Fraction(), true, 40, 50));
        }

        [Fact]
        public void ShiftClickBackPastTheMiddleOfALeadingFormulaLeavesItOut()
        {
            RootNode root = Trees.At(Trees.Load(Trees.E("line", 20, 20, 50, 60,
                Trees.E("formula", 0, 0, 24, 40, Trees.E("frame", 0, 0, 24, 16, Trees.E("line", 3, 2, 21, 14, Trees.T("xy", 0)))),
                Trees.T("b", 24, 14))).Root, "0,2");
            // The caret starts at 0,2, after b. A shift-click back at x 36 ends the selection at
            // 0,1, so the formula in child 0 is left out, and flag 0 puts the caret at the start.
            Assert.Equal("0,1;0,2;0", Click(root, true, 36, 28));
        }

        [Fact]
        public void DoubleClickSelectsTheTextUnderTheCaret()
        {
            RootNode root = Trees.Plain("0,0,2");
            // A double click at offset 2 of the first child selects that whole child, from line
            // position 0 to 1.
            Assert.True(root.CaretMoveOnDoubleClick());
            Assert.Equal("0,0;0,1;0", root.SaveSelectionInfo());
        }

        [Fact]
        public void ShiftClickOnAnotherLineSelectsEitherWay()
        {
            // A shift-click on a lower line gives flag 1 and on an upper line flag 0, while begin
            // and end stay in document order.
            Assert.Equal("0,0,2;2,0,2;1", Click(Trees.Lines("0,0,2"), true, 33, 50));
            Assert.Equal("0,0,2;2,0,2;0", Click(Trees.Lines("2,0,2"), true, 33, 25));
        }

        [Fact]
        public void HitTestCoversOnlyTheSelectedSpanOfATextOrLine()
        {
            // With no selection the hit test is false.
            Assert.False(Trees.Fraction().PtInSelection(Client, new Point(30, 30)));
            // Only offsets 1 to 3 of the first text are selected, so x 30 falls inside the span
            // and x 40 beyond it.
            RootNode root = Trees.Lines("0,0,1;0,0,3;1");
            Assert.True(root.PtInSelection(Client, new Point(30, 25)));
            Assert.False(root.PtInSelection(Client, new Point(40, 25)));
            root = Trees.Fraction("0,0;0,2;1");
            Assert.True(root.PtInSelection(Client, new Point(30, 30)));
            Assert.False(root.PtInSelection(Client, new Point(53, 40)));
        }

        [Fact]
        public void HitTestOverLinesCoversFirstTailWholeMiddleLastHeadAndAnEmptyLastLine()
        {
            RootNode root = Trees.Lines("0,0,2;2,0,1;1");
            Assert.False(root.PtInSelection(Client, new Point(22, 25)));
            Assert.True(root.PtInSelection(Client, new Point(40, 25)));
            Assert.True(root.PtInSelection(Client, new Point(22, 38)));
            Assert.True(root.PtInSelection(Client, new Point(23, 50)));
            Assert.False(root.PtInSelection(Client, new Point(30, 50)));
            Assert.True(Trees.Lines("1,0,2;3,0;1").PtInSelection(Client, new Point(30, 62)));
            // Moving the client rectangle's top to 45 leaves the answers at y 50 unchanged.
            Rect belowBegin = new Rect(0, 45, 1000, 1000);
            Assert.True(root.PtInSelection(belowBegin, new Point(23, 50)));
            Assert.False(root.PtInSelection(belowBegin, new Point(30, 50)));
            Assert.False(root.PtInSelection(belowBegin, new Point(30, 62)));
        }
    }
}
