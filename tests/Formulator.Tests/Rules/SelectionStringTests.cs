/*
 * Checks that caret and selection strings survive a load and save in Trees.Fraction, and where
 * GetCaretRect then puts the caret.
 */
using System.Windows;
using DallaRio.Formulator.SLPlugin.Nodes;
using Xunit;

namespace Formulator.Tests.Rules
{
    /// <summary>
    /// RootNode's selection strings: "path,pos" for the caret, "begin;end;flag" for a selection.
    /// </summary>
    public class SelectionStringTests
    {
        [Fact]
        public void CaretPathRoundTripsThroughNestedSlots()
        {
            RootNode root = Trees.Fraction("0,1,1,0,0,1");
            Assert.Equal("0,1,1,0,0,1", root.SaveSelectionInfo());
            Assert.False(root.IsSelection());
            // The caret is after one character of "zw": x 35 = 20 + 6 + 3 + 6 and y 46 = 20 + 24 +
            // 2, summing the offsets of the line, formula, denominator frame, slot line and
            // character.
            Assert.Equal(new Rect(35, 46, 1, 12), root.GetCaretRect());
        }

        [Fact]
        public void SelectionFlagPutsTheCaretAtBeginOrEnd()
        {
            RootNode root = Trees.Fraction("0,0;0,2;1");
            Assert.True(root.IsSelection());
            Assert.Equal("0,0;0,2;1", root.SaveSelectionInfo());
            // Flag 1 puts the caret after the formula, at x 20 + 30 = 50; flag 0, loaded below,
            // puts it at the start, x 20. Both times the height is the line's 40.
            Assert.Equal(new Rect(50, 20, 1, 40), root.GetCaretRect());
            Trees.At(root, "0,0;0,2;0");
            Assert.Equal("0,0;0,2;0", root.SaveSelectionInfo());
            Assert.Equal(new Rect(20, 20, 1, 40), root.GetCaretRect());
        }
    }
}
