/*
 * Converts Silverlight key events into numeric key codes, collects them into a timed multi-key
 * sequence, and matches that sequence against accelerators stored in the AccelCodeEx base class.
 * The constructor fills lookup tables. One maps Key values to Windows virtual-key codes. The other
 * two map the platform key code of punctuation keys to the character typed with or without Shift.
 * Load and AddAccel parse text definitions into key sequences stored under a name, and DelAccel
 * removes sequences. Translate is called once per key press and keeps the partial sequence in
 * codeSeq between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace DallaRio.Formulator.SLPlugin.Accels
{
    public class Accelerator : AccelCodeEx
    {
        /// <summary>
        /// Indexed by Key enum value. A zero entry sends Translate to the platform tables. The
        /// arrays are static, but every constructor call refills them with the same values.
        /// </summary>
        static private byte[] vkey2code = new byte[256];
        /// <summary>
        /// Indexed by PlatformKeyCode and used while Shift is held, so for example 186 gives ':'.
        /// </summary>
        static private byte[] pkey2code_up = new byte[256];
        /// <summary>
        /// Same index as pkey2code_up but used without Shift, so for example 186 gives ';'.
        /// </summary>
        static private byte[] pkey2code_down = new byte[256];

        /// <summary>
        /// Longest allowed gap between presses before the pending sequence is dropped. It is
        /// counted in DateTime ticks of 100 ns, so 30,000,000,000 ticks is 3,000 seconds.
        /// </summary>
        private const long timeWait = 30000000000;
        private long timeEvent;
        private List<uint> codeSeq = new List<uint>();

        public Accelerator()
        {
            vkey2code[(int)Key.None] = 0x00;
            vkey2code[(int)Key.Back] = 0x08;
            vkey2code[(int)Key.Tab] = 0x09;
            vkey2code[(int)Key.Enter] = 0x0D;
            vkey2code[(int)Key.Shift] = 0x10;
            vkey2code[(int)Key.Ctrl] = 0x11;
            vkey2code[(int)Key.Alt] = 0x12;
            vkey2code[(int)Key.CapsLock] = 0x14;
            vkey2code[(int)Key.Escape] = 0x1B;
            vkey2code[(int)Key.Space] = 0x20;
            // Relies on PageUp through Down being consecutive in the Key enum, so each gets 0x21
            // plus its offset from PageUp. The later loops rely on the same order for digits,
            // letters, F-keys and the numeric pad.
            for (Key key = Key.PageUp; key <= Key.Down; key++)
                vkey2code[(int)key] = (byte)(0x21 + (int)key - (int)Key.PageUp);
            vkey2code[(int)Key.Insert] = 0x2D;
            vkey2code[(int)Key.Delete] = 0x2E;
            for (Key key = Key.D0; key <= Key.D9; key++)
                vkey2code[(int)key] = (byte)(0x30 + (int)key - (int)Key.D0);
            for (Key key = Key.A; key <= Key.Z; key++)
                vkey2code[(int)key] = (byte)(0x41 + (int)key - (int)Key.A);
            for (Key key = Key.F1; key <= Key.F12; key++)
                vkey2code[(int)key] = (byte)(0x70 + (int)key - (int)Key.F1);
            for (Key key = Key.NumPad0; key <= Key.NumPad9; key++)
                vkey2code[(int)key] = (byte)(0x60 + (int)key - (int)Key.NumPad0);
            vkey2code[(int)Key.Multiply] = 0x6A;
            vkey2code[(int)Key.Add] = 0x6B;
            vkey2code[(int)Key.Subtract] = 0x6D;
            vkey2code[(int)Key.Decimal] = 0x6E;
            vkey2code[(int)Key.Divide] = 0x6F;

            // key scan code (Shift Up)
            pkey2code_up[49] = (byte)'!';
            pkey2code_up[48] = (byte)')';
            pkey2code_up[50] = (byte)'@';
            pkey2code_up[51] = (byte)'#';
            pkey2code_up[52] = (byte)'$';
            pkey2code_up[53] = (byte)'%';
            pkey2code_up[54] = (byte)'^';
            pkey2code_up[55] = (byte)'&';
            pkey2code_up[56] = (byte)'*';
            pkey2code_up[57] = (byte)'(';
            pkey2code_up[186] = (byte)':';
            pkey2code_up[187] = (byte)'+';
            pkey2code_up[188] = (byte)'<';
            pkey2code_up[189] = (byte)'_';
            pkey2code_up[190] = (byte)'>';
            pkey2code_up[191] = (byte)'?';
            pkey2code_up[192] = (byte)'~';
            pkey2code_up[219] = (byte)'{';
            pkey2code_up[220] = (byte)'|';
            pkey2code_up[221] = (byte)'}';
            pkey2code_up[222] = (byte)'\"';
            pkey2code_down[186] = (byte)';';
            pkey2code_down[187] = (byte)'=';
            pkey2code_down[188] = (byte)',';
            pkey2code_down[189] = (byte)'-';
            pkey2code_down[190] = (byte)'.';
            pkey2code_down[191] = (byte)'/';
            pkey2code_down[192] = (byte)'`';
            pkey2code_down[219] = (byte)'[';
            pkey2code_down[220] = (byte)'\\';
            pkey2code_down[221] = (byte)']';
            pkey2code_down[222] = (byte)'\'';
        }

        // load
        public void Load(string strData)
        {
            // Definitions are separated by ':'. AddAccel's result is ignored, so an empty
            // definition or one without a ';' is skipped, while a non-numeric key code throws out
            // of Load.
            string[] strCodes = strData.Split(new char[] { ':' });
            foreach (string strCode in strCodes)
            {
                AddAccel(strCode);
            }
        }
        public bool AddAccel(string strAccel)
        {
            // A definition reads 'name;seq;seq...', where each seq is a list of comma-separated
            // unsigned numbers. For example 'X;1,2;3' adds the sequences [1,2] and [3] under X.
            if (strAccel.Length == 0)
                return false;
            string[] strData = strAccel.Split(new char[] { ';' });
            if (strData.Length < 2)
                return false;
            for (int i = 1; i < strData.Length; i++)
            {
                List<uint> keySeq = new List<uint>();
                string[] strSeq = strData[i].Split(new char[] { ',' });
                foreach (string str in strSeq)
                {
                    keySeq.Add(Convert.ToUInt32(str));
                }
                this.Add(strData[0], keySeq);
            }
            return true;
        }
        public bool DelAccel(string strAccel)
        {
            if (strAccel.Length == 0)
            {
                return false;
            }
            // There is no name field here: every ';'-separated field, including the first, must be
            // a list of numbers.
            string[] strData = strAccel.Split(new char[] { ';' });
            for (int i = 0; i < strData.Length; i++)
            {
                List<uint> keySeq = new List<uint>();
                string[] strSeq = strData[i].Split(new char[] { ',' });
                foreach (string str in strSeq)
                {
                    keySeq.Add(Convert.ToUInt32(str));
                }
                this.Remove(keySeq, 0);
            }
            return true;
        }
        public bool Translate(KeyEventArgs e, out string str)
        {
            str = null;
            // Shift, Ctrl and Alt alone return false without touching codeSeq, so pressing a
            // modifier between keys keeps the sequence alive.
            uint nCode = vkey2code[(int)e.Key];
            if (nCode == 0x10 || nCode == 0x11 || nCode == 0x12)
                return false;
            bool fShift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            bool fCtrl = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
            bool fAlt = (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt;
            // Keys the Key enum table leaves at zero are looked up by platform key code, and the
            // result may still be zero.
            if (nCode == 0)
            {
                if (fShift)
                {
                    nCode = pkey2code_up[e.PlatformKeyCode];
                }
                else
                {
                    nCode = pkey2code_down[e.PlatformKeyCode];
                }
            }

            // Modifier flags are ORed into the same code, so each sequence entry records both the
            // key and the modifiers held with it.
            if (fShift)
                nCode |= HK_Key_Shift;
            if (fCtrl)
                nCode |= HK_Key_Ctrl;
            if (fAlt)
                nCode |= HK_Key_Alt;

            DateTime tm = DateTime.Now;
            if (tm.Ticks - timeEvent > timeWait)
                codeSeq.Clear();
            timeEvent = tm.Ticks;

            codeSeq.Add(nCode);
            // Only AcceptedAndProcessed keeps codeSeq, so the next key extends it; every other
            // result clears it. Translate returns true only for AcceptedAndProcessed and
            // Processed.
            switch (ProcAccel(codeSeq, out str))
            {
                case AccelResult.Accepted:
                    codeSeq.Clear();
                    return false;
                case AccelResult.AcceptedAndProcessed:
                    return true;
                case AccelResult.Processed:
                    codeSeq.Clear();
                    return true;
                default:
                    codeSeq.Clear();
                    return false;
            }
        }
    }
}
