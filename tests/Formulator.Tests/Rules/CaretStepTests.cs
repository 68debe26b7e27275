/*
 * Moves the caret in small trees built by Trees and compares SaveSelectionInfo's string after each
 * move. Step wraps CaretMoveLeftRight(left, shift, word) and returns the new string, so a test can
 * chain steps on one root. Positions are comma paths from the top-level line down to a character
 * offset. A selection reads begin;end;flag, with flag 1 after a Shift+Right or Shift+End and 0
 * after a Shift+Left.
 */
using DallaRio.Formulator.SLPlugin.Nodes;
using Xunit;

namespace Formulator.Tests.Rules
{
    /// <summary>
    /// MotionData's Left/Right (with Ctrl by words, with Shift selecting) and Home/End, seen through
    /// the selection string RootNode saves.
    /// </summary>
    public class CaretStepTests
    {
        private static string Step(RootNode root, bool left, bool shift = false, bool word = false)
        {
            root.CaretMoveLeftRight(left, shift, word);
            return root.SaveSelectionInfo();
        }

        [Fact]
        public void TextStepStaysInsideAndLeavesAtTheEdges()
        {
            // Inside the text a right step advances one character. From offset 4 a right step
            // leaves to line position 1, and from offset 1 a left step leaves to line position 0.
            Assert.Equal("0,0,2", Step(Trees.Plain("0,0,1"), false));
            Assert.Equal("0,1", Step(Trees.Plain("0,0,4"), false));
            Assert.Equal("0,0", Step(Trees.Plain("0,0,1"), true));
        }

        [Fact]
        public void LineStepEntersLongTextsOneCharacterInAndPassesShortOrReadOnlyOnes()
        {
            // Entering the first text from the left lands on offset 1, and from the right on
            // offset 4. The children between line positions 1 and 2 and between 3 and 4 are passed
            // in a single step either way.
            Assert.Equal("0,0,1", Step(Trees.Plain("0,0"), false));
            Assert.Equal("0,0,4", Step(Trees.Plain("0,1"), true));
            Assert.Equal("0,2", Step(Trees.Plain("0,1"), false));
            Assert.Equal("0,1", Step(Trees.Plain("0,2"), true));
            Assert.Equal("0,4", Step(Trees.Plain("0,3"), false));
            Assert.Equal("0,3", Step(Trees.Plain("0,4"), true));
        }

        [Fact]
        public void StepFailsAtTheDocumentEnds()
        {
            // At either end of the document the step returns false and the selection stays put.
            RootNode root = Trees.Plain("0,0");
            Assert.False(root.CaretMoveLeftRight(true, false, false));
            Assert.Equal("0,0", root.SaveSelectionInfo());
            Trees.At(root, "0,4");
            Assert.False(root.CaretMoveLeftRight(false, false, false));
            Assert.Equal("0,4", root.SaveSelectionInfo());
        }

        [Fact]
        public void StepWalksThroughTheFractionSlotsInTurn()
        {
            // Right steps go from before the fraction into the first slot, from the end of the
            // first slot to the start of the second, and from the end of the second to position 2
            // after the fraction. Left steps retrace the same way.
            Assert.Equal("0,1,0,0,0", Step(Trees.Fraction("0,1"), false));
            Assert.Equal("0,1,1,0,0", Step(Trees.Fraction("0,1,0,0,1"), false));
            Assert.Equal("0,2", Step(Trees.Fraction("0,1,1,0,1"), false));
            Assert.Equal("0,1,1,0,1", Step(Trees.Fraction("0,2"), true));
            Assert.Equal("0,1", Step(Trees.Fraction("0,1,0,0,0"), true));
        }

        [Fact]
        public void WordStepStopsAtBreakCharactersInsideText()
        {
            // Rightward word steps from 0,0 stop at offsets 2 and 3, then leave the text. Leftward
            // from offset 4 they stop at 3 and 2, then reach 0,0.
            RootNode root = Trees.Plain("0,0");
            Assert.Equal("0,0,2", Step(root, false, false, true));
            Assert.Equal("0,0,3", Step(root, false, false, true));
            Assert.Equal("0,1", Step(root, false, false, true));
            Trees.At(root, "0,0,4");
            Assert.Equal("0,0,3", Step(root, true, false, true));
            Assert.Equal("0,0,2", Step(root, true, false, true));
            Assert.Equal("0,0", Step(root, true, false, true));
        }

        [Fact]
        public void WordStepPassesAChildWithoutBreaksWhole()
        {
            // A child without break characters is crossed in a single word step, and so is the
            // fraction.
            Assert.Equal("0,2", Step(Trees.Plain("0,1"), false, false, true));
            Assert.Equal("0,3", Step(Trees.Plain("0,2"), false, false, true));
            Assert.Equal("0,2", Step(Trees.Plain("0,3"), true, false, true));
            Assert.Equal("0,2", Step(Trees.Fraction("0,1"), false, false, true));
        }

        [Fact]
        public void ShiftStepGrowsTheSelectionAndAPlainStepCollapsesIt()
        {
            // A shift step right from 0,0,1 selects one character with the caret at the end (flag
            // 1). A plain left step collapses the selection to its begin without moving further,
            // and a plain right step on the same selection collapses it to its end. A shift step
            // left gives flag 0.
            RootNode root = Trees.Plain("0,0,1");
            Assert.Equal("0,0,1;0,0,2;1", Step(root, false, true));
            Assert.Equal("0,0,1", Step(root, true));
            Assert.Equal("0,0,2", Step(Trees.Plain("0,0,1;0,0,2;1"), false));
            Assert.Equal("0,0,1;0,0,2;0", Step(Trees.Plain("0,0,2"), true, true));
        }

        [Fact]
        public void PlainStepAfterASelectionShrunkToNothingMoves()
        {
            // Shift right then Shift left shrinks the selection back to a caret at 0,0,1. The
            // plain right step after that moves on to 0,0,2, rather than being spent on
            // collapsing.
            RootNode root = Trees.Plain("0,0,1");
            Step(root, false, true);
            Assert.Equal("0,0,1", Step(root, true, true));
            Assert.Equal("0,0,2", Step(root, false));
        }

        [Fact]
        public void SelectionLeavingASlotIsLiftedToTheWholeFormula()
        {
            // Growing inside the first slot works character by character. A second shift step that
            // would leave the slot selects the whole fraction, from 0,1 to 0,2. The same lift
            // happens leftward from the second slot, and a shift step from just before the
            // fraction also selects it whole.
            RootNode root = Trees.Fraction("0,1,0,0,0,1");
            Assert.Equal("0,1,0,0,0,1;0,1,0,0,1;1", Step(root, false, true));
            Assert.Equal("0,1;0,2;1", Step(root, false, true));
            Assert.Equal("0,1;0,2;0", Step(Trees.Fraction("0,1,1,0,0"), true, true));
            Assert.Equal("0,1;0,2;1", Step(Trees.Fraction("0,1"), false, true));
        }

        [Fact]
        public void HomeAndEndGoToTheEdgesOfTheTopLevelLine()
        {
            // End from deep in the second slot goes to 0,3, the end of the top-level line, and
            // Home goes to 0,0. A second Home returns false. Shift+End then selects the whole line
            // with the caret at its end.
            RootNode root = Trees.Fraction("0,1,1,0,0,1");
            Assert.True(root.CaretMoveHomeEnd(false, false, false));
            Assert.Equal("0,3", root.SaveSelectionInfo());
            Trees.At(root, "0,1,1,0,0,1").CaretMoveHomeEnd(true, false, false);
            Assert.Equal("0,0", root.SaveSelectionInfo());
            Assert.False(root.CaretMoveHomeEnd(true, false, false));
            root.CaretMoveHomeEnd(false, true, false);
            Assert.Equal("0,0;0,3;1", root.SaveSelectionInfo());
        }

        [Fact]
        public void CtrlHomeAndEndGoToTheDocumentEdges()
        {
            RootNode root = Trees.Lines("1,0,2");
            root.CaretMoveHomeEnd(true, false, true);
            Assert.Equal("0,0", root.SaveSelectionInfo());
            Trees.At(root, "1,0,2").CaretMoveHomeEnd(false, false, true);
            Assert.Equal("3,0", root.SaveSelectionInfo());
            Assert.False(root.CaretMoveHomeEnd(false, false, true));
        }
    }
}
