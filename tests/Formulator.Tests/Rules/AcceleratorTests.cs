/*
 * Checks the Accelerator key table through Press, which feeds one KeyEventArgs per call and sets
 * the static Keyboard.Modifiers around it. Tables are loaded from strings in which ':' separates
 * entries, each a command followed by ';'-separated key sequences whose codes are ','-separated.
 * Accelerator keeps a pending prefix between calls, so the order of presses within a test matters.
 */
using System;
using System.Windows.Input;
using DallaRio.Formulator.SLPlugin.Accels;
using Xunit;

namespace Formulator.Tests.Rules
{
    /// <summary>
    /// Accelerator: key codes with modifier bits, the Shift punctuation table, two-key sequences.
    /// Codes: 'A' 0x41, Shift 0x40000, Ctrl 0x10000, Alt 0x20000.
    /// </summary>
    public class AcceleratorTests
    {
        /// <summary>
        /// Presses key with mods held. Returns the command, "wait" for a kept prefix, "-" for none.
        /// </summary>
        private static string Press(Accelerator acc, Key key, ModifierKeys mods = ModifierKeys.None, int platformKeyCode = 0)
        {
            // Modifiers are reset after Translate, so a later press in the same test does not
            // inherit them.
            Keyboard.Modifiers = mods;
            string command;
            bool used = acc.Translate(new KeyEventArgs(key, platformKeyCode), out command);
            Keyboard.Modifiers = ModifierKeys.None;
            // A used key with a null command is a prefix the accelerator is holding.
            return used ? (command ?? "wait") : "-";
        }

        private static Accelerator Load(string table)
        {
            Accelerator acc = new Accelerator();
            acc.Load(table);
            return acc;
        }

        [Fact]
        public void SequenceWaitsOnAPrefixRunsAtItsEndAndCancelsOnAStrangerKey()
        {
            // B (66) starts the Sqrt sequence 66,67. The bare Shift press is not used, yet it
            // keeps the prefix, so C still completes Sqrt. D instead drops the prefix, and the C
            // after it matches nothing on its own.
            Accelerator acc = Load("Frac;65:Sqrt;66,67:");
            Assert.Equal("Frac", Press(acc, Key.A));
            Assert.Equal("wait", Press(acc, Key.B));
            Assert.Equal("-", Press(acc, Key.Shift, ModifierKeys.Shift));
            Assert.Equal("Sqrt", Press(acc, Key.C));
            Assert.Equal("wait", Press(acc, Key.B));
            Assert.Equal("-", Press(acc, Key.D));
            Assert.Equal("-", Press(acc, Key.C));
        }

        [Fact]
        public void ShiftTableGivesPunctuationWhileDigitsKeepTheirKeyCode()
        {
            // 0x40000 | '+' is 0x4002B. Platform key 187 is expected to reach it with Shift, and
            // to reach '=' (61) without Shift. Shift+D1 keeps the digit's code and gives 0x40031,
            // not a punctuation character.
            Accelerator acc = Load("Plus;" + (0x40000 | '+') + ":Eq;" + (int)'=' + ":Bang;" + (0x40000 | '1'));
            Assert.Equal("Plus", Press(acc, Key.Unknown, ModifierKeys.Shift, 187));
            Assert.Equal("Eq", Press(acc, Key.Unknown, ModifierKeys.None, 187));
            Assert.Equal("Bang", Press(acc, Key.D1, ModifierKeys.Shift, 49));
        }

        [Fact]
        public void ModifierBitsMakeDistinctCodes()
        {
            // 0x70041 sets all three modifier bits (0x10000 | 0x20000 | 0x40000) over 'A'. Plain A
            // (0x41) has no entry, so it returns "-".
            Accelerator acc = Load("c;" + 0x10041 + ":a;" + 0x20041 + ":all;" + 0x70041);
            Assert.Equal("c", Press(acc, Key.A, ModifierKeys.Control));
            Assert.Equal("a", Press(acc, Key.A, ModifierKeys.Alt));
            Assert.Equal("all", Press(acc, Key.A, ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift));
            Assert.Equal("-", Press(acc, Key.A));
        }

        [Fact]
        public void DelAccelRemovesOneSequenceAndKeepsItsSiblings()
        {
            // DelAccel takes ';'-separated sequences. Removing 66,67 and 65 leaves B as a prefix
            // of 66,68 only, so C and A match nothing, while B then D still yields x.
            Accelerator acc = Load("x;66,67;66,68:y;65");
            Assert.True(acc.DelAccel("66,67;65"));
            Assert.Equal("wait", Press(acc, Key.B));
            Assert.Equal("-", Press(acc, Key.C));
            Assert.Equal("-", Press(acc, Key.A));
            Press(acc, Key.B);
            Assert.Equal("x", Press(acc, Key.D));
            // Deleting 66,68 as well leaves no sequence starting with B, so B is no longer held as
            // a prefix.
            acc.DelAccel("66,68");
            Assert.Equal("-", Press(acc, Key.B));
        }
    }
}
