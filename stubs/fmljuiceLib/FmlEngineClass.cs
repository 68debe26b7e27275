// Stand-in for fmljuiceLib.FmlEngineClass, the formula engine of the maker's COM library, which no
// registry serves. It keeps one formula document and edits it as the web service asks: MathML in and
// out, caret and selection strings, typing, templates, clipboard text and undo history. The layout
// dump and the images are in FmlEngineLayout.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace fmljuiceLib
{
    /// <summary>
    /// One item of a line: a text (one token, V set) or a formula (a template, Slots set, each slot
    /// one line).
    /// </summary>
    internal class Item
    {
        public string Tag;
        public string V;
        public List<List<Item>> Slots;
    }

    /// <summary>
    /// A caret position: on Line before item Index, or inside the text Line[Index] before char Ch.
    /// </summary>
    internal class Pos
    {
        public List<Item> Line;
        public int Index;
        public int Ch = -1;
    }

    /// <summary>
    /// A template: its id, the MathML tag it makes, its tip, where it sits on the toolbars and its
    /// shortcut (comma-separated key codes), if any.
    /// </summary>
    internal class Tpl
    {
        public string Id, Tag, Tip, Keys;
        public uint Toolbar, Button;

        public Tpl(uint toolbar, uint button, string id, string tag, string tip, string keys)
        {
            Toolbar = toolbar; Button = button; Id = id; Tag = tag; Tip = tip; Keys = keys;
        }
    }

    public partial class FmlEngineClass
    {
        private const string BlankMathML = "<math display = 'block'>\r\n</math>";
        private static readonly string[] Titles = { "Presentation", "Content" };
        private static readonly string[][] ButtonNames = { new[] { "Fractions and roots", "Scripts" }, new[] { "Arithmetic" } };
        private static readonly string[][] ButtonIds = { new[] { "fracroot@t", "script@t" }, new[] { "arith@t" } };
        // Key codes: Windows virtual-key code | 0x10000 Ctrl; Ctrl+F, Ctrl+H, Ctrl+L, Ctrl+R then Q or R.
        private static readonly Tpl[] Tpls =
        {
            new Tpl(0, 0, "@frac", "mfrac", "Fraction", "65606"),
            new Tpl(0, 0, "@sqrt", "msqrt", "Square root", "65618,81"),
            new Tpl(0, 0, "@root", "mroot", "Root", "65618,82"),
            new Tpl(0, 1, "@sup", "msup", "Superscript", "65608"),
            new Tpl(0, 1, "@sub", "msub", "Subscript", "65612"),
            new Tpl(0, 1, "@subsup", "msubsup", "Subscript and superscript", null),
            new Tpl(1, 0, "@divide", "divide", "Divide", null),
            new Tpl(1, 0, "@power", "power", "Power", null),
            new Tpl(1, 0, "@croot", "root", "Root", null)
        };
        private static readonly Dictionary<string, int> SlotCount = new Dictionary<string, int>
        {
            { "mfrac", 2 }, { "msqrt", 1 }, { "mroot", 2 }, { "msup", 2 }, { "msub", 2 }, { "msubsup", 3 },
            { "divide", 2 }, { "power", 2 }, { "root", 1 }
        };
        private static readonly string[] TokenTags = { "mi", "mn", "mo", "mtext", "ci", "cn", "csymbol" };

        private List<Item> doc;
        private Pos caret;
        private Pos selBegin;
        private Pos selEnd;
        private bool caretAtEnd;
        private List<string[]> undo;
        private List<string[]> redo = new List<string[]>();
        private int preset;
        private string licenseKey;

        public FmlEngineClass()
        {
            SetMathML(BlankMathML);
        }

        public void SetLicenseKey(string key)
        {
            licenseKey = key;
        }

        public void SetMathML(string mathML)
        {
            doc = Parse(mathML);
            caret = new Pos { Line = doc };
            selBegin = selEnd = null;
            undo = new List<string[]> { State() };
            redo.Clear();
        }

        public void GetMathML(out string mathML)
        {
            mathML = MathML(doc);
        }

        public void SetSelection(string sel)
        {
            string[] parts = sel.Split(';');
            caret = ParsePos(parts[0]);
            selBegin = selEnd = null;
            if (parts.Length > 2)
            {
                selBegin = caret;
                selEnd = ParsePos(parts[1]);
                caretAtEnd = parts[2] == "1";
                if (caretAtEnd)
                    caret = selEnd;
            }
        }

        public void GetSelection(out string sel)
        {
            sel = selBegin == null ? PathOf(caret) : PathOf(selBegin) + ";" + PathOf(selEnd) + ";" + (caretAtEnd ? "1" : "0");
        }

        public void Char(uint code)
        {
            Type(code);
            Commit();
        }

        public void Delete()
        {
            Remove(false);
            Commit();
        }

        public void BackSpace()
        {
            Remove(true);
            Commit();
        }

        public void Queue(uint[] codes)
        {
            foreach (uint code in codes)
            {
                if (code == 46)
                    Delete();
                else
                    Char(code);
            }
        }

        public void EmulateToolBarButton(string id)
        {
            Tpl tpl = Tpls.FirstOrDefault(t => t.Id == id);
            if (tpl == null)
                return;
            List<Item> moved = selBegin != null ? RemoveSelection() : new List<Item>();
            Item formula = new Item { Tag = tpl.Tag, Slots = new List<List<Item>>() };
            for (int i = 0; i < SlotCount[tpl.Tag]; i++)
                formula.Slots.Add(new List<Item>());
            formula.Slots[0].AddRange(moved);
            Insert(new List<Item> { formula });
            caret = new Pos { Line = formula.Slots[0], Index = moved.Count };
            Commit();
        }

        public void Copy(out string text, bool cut)
        {
            text = "";
            if (selBegin == null)
                return;
            string[] state = State();
            text = MathML(RemoveSelection());
            if (cut)
                Commit();
            else
                Restore(state);
        }

        public void Paste(string text)
        {
            if (text.TrimStart().StartsWith("<math"))
                Insert(Parse(text));
            else
                foreach (char c in text)
                    Type(c);
            Commit();
        }

        public void GetUndoCount(out int count)
        {
            count = undo.Count;
        }

        public void GetRedoCount(out int count)
        {
            count = redo.Count;
        }

        public void Undo()
        {
            if (undo.Count < 2)
                return;
            redo.Add(undo[undo.Count - 1]);
            undo.RemoveAt(undo.Count - 1);
            Restore(undo[undo.Count - 1]);
        }

        public void Redo()
        {
            if (redo.Count == 0)
                return;
            undo.Add(redo[redo.Count - 1]);
            redo.RemoveAt(redo.Count - 1);
            Restore(undo[undo.Count - 1]);
        }

        public void SelectPreset(int preset)
        {
            this.preset = preset;
        }

        /// <summary>
        /// The table Accelerator.Load reads: id;seq[;seq] entries joined by ':'.
        /// </summary>
        public void GetShotcuts(out string table)
        {
            table = string.Join(":", Tpls.Where(t => t.Keys != null).Select(t => t.Id + ";" + t.Keys));
        }

        public void GetSubSetDesc(uint toolbarId, out string title, out object names, out object ids)
        {
            title = Titles[toolbarId];
            names = ButtonNames[toolbarId];
            ids = ButtonIds[toolbarId];
        }

        public void GetSubSetItemDesc(uint toolbarId, uint buttonId, out int rows, out int cols, out object tips, out object ids)
        {
            Tpl[] items = Tpls.Where(t => t.Toolbar == toolbarId && t.Button == buttonId).ToArray();
            rows = 1;
            cols = items.Length;
            tips = items.Select(t => t.Tip).ToArray();
            ids = items.Select(t => t.Id).ToArray();
        }

        private string[] State()
        {
            string mathML, sel;
            GetMathML(out mathML);
            GetSelection(out sel);
            return new[] { mathML, sel };
        }

        private void Restore(string[] state)
        {
            doc = Parse(state[0]);
            SetSelection(state[1]);
        }

        /// <summary>
        /// Keeps the document as a new undo state when the edit changed it.
        /// </summary>
        private void Commit()
        {
            string[] state = State();
            if (state[0] == undo[undo.Count - 1][0])
                return;
            undo.Add(state);
            redo.Clear();
        }

        private void Type(uint code)
        {
            if (code == 8)
            {
                Remove(true);
                return;
            }
            if (code < 32)
                return;
            string s = char.ConvertFromUtf32((int)code);
            if (selBegin != null)
                RemoveSelection();
            if (caret.Ch >= 0)
            {
                Item text = caret.Line[caret.Index];
                text.V = text.V.Insert(caret.Ch, s);
                caret.Ch += s.Length;
                return;
            }
            string[] tags = preset == 1 ? new[] { "cn", "ci", "csymbol" } : new[] { "mn", "mi", "mo" };
            int kind = char.IsDigit(s[0]) ? 0 : char.IsLetter(s[0]) ? 1 : 2;
            caret.Line.Insert(caret.Index, new Item { Tag = tags[kind], V = s });
            caret.Index++;
        }

        /// <summary>
        /// Removes the selection, else the character or item before (back) or after the caret.
        /// </summary>
        private void Remove(bool back)
        {
            if (selBegin != null)
            {
                RemoveSelection();
                return;
            }
            Pos p = caret;
            if (p.Ch >= 0)
            {
                Item text = p.Line[p.Index];
                p.Ch -= back ? 1 : 0;
                text.V = text.V.Remove(p.Ch, 1);
                caret = Norm(p);
                return;
            }
            int i = back ? p.Index - 1 : p.Index;
            if (i < 0 || i >= p.Line.Count)
                return;
            Item item = p.Line[i];
            if (item.Slots == null && item.V.Length > 1)
            {
                item.V = back ? item.V.Substring(0, item.V.Length - 1) : item.V.Substring(1);
                return;
            }
            p.Line.RemoveAt(i);
            p.Index = i;
        }

        /// <summary>
        /// Inserts items at the caret (splitting a text the caret is inside, replacing a selection)
        /// and puts the caret after them.
        /// </summary>
        private void Insert(List<Item> items)
        {
            if (selBegin != null)
                RemoveSelection();
            int i = Split(caret);
            caret.Line.InsertRange(i, items);
            caret = new Pos { Line = caret.Line, Index = i + items.Count };
        }

        /// <summary>
        /// Splits the text p is inside in two at p; returns the line index of the cut.
        /// </summary>
        private static int Split(Pos p)
        {
            if (p.Ch < 0)
                return p.Index;
            Item text = p.Line[p.Index];
            p.Line.Insert(p.Index + 1, new Item { Tag = text.Tag, V = text.V.Substring(p.Ch) });
            text.V = text.V.Substring(0, p.Ch);
            return p.Index + 1;
        }

        /// <summary>
        /// Removes the selected items (texts cut at the ends) and returns them; two text pieces left
        /// on either side of the gap join again, and the caret goes to the gap.
        /// </summary>
        private List<Item> RemoveSelection()
        {
            Pos p1 = selBegin, p2 = selEnd;
            if (p1.Index > p2.Index || p1.Index == p2.Index && p1.Ch > p2.Ch)
            {
                p1 = selEnd;
                p2 = selBegin;
            }
            List<Item> line = p1.Line;
            int end = Split(p2), start = Split(p1);
            if (p1.Ch >= 0)
                end++;
            List<Item> items = line.GetRange(start, end - start);
            line.RemoveRange(start, end - start);
            caret = new Pos { Line = line, Index = start };
            if (p1.Ch >= 0 && p2.Ch >= 0 && line[start - 1].Tag == line[start].Tag)
            {
                caret = new Pos { Line = line, Index = start - 1, Ch = line[start - 1].V.Length };
                line[start - 1].V += line[start].V;
                line.RemoveAt(start);
            }
            selBegin = selEnd = null;
            return items;
        }

        /// <summary>
        /// Reads a RootNode.SaveSelectionInfo path: the root frame's line, then item, slot frame and
        /// its line for each formula on the way, then the position (inside a text: item, char).
        /// </summary>
        private Pos ParsePos(string path)
        {
            int[] n = path.Split(',').Select(int.Parse).ToArray();
            List<Item> line = doc;
            int i = 1;
            while (i < n.Length - 1)
            {
                Item item = line[n[i]];
                if (item.Slots == null)
                    return Norm(new Pos { Line = line, Index = n[i], Ch = n[i + 1] });
                line = item.Slots[n[i + 1]];
                i += 3;
            }
            return new Pos { Line = line, Index = n[n.Length - 1] };
        }

        /// <summary>
        /// A caret is inside a text only strictly inside it; at either end it is on the line.
        /// </summary>
        private static Pos Norm(Pos p)
        {
            if (p.Ch >= p.Line[p.Index].V.Length)
            {
                p.Index++;
                p.Ch = -1;
            }
            if (p.Ch == 0)
                p.Ch = -1;
            return p;
        }

        private string PathOf(Pos p)
        {
            return LinePath(doc, p.Line, "0") + "," + p.Index + (p.Ch >= 0 ? "," + p.Ch : "");
        }

        private static string LinePath(List<Item> line, List<Item> target, string path)
        {
            if (line == target)
                return path;
            for (int i = 0; i < line.Count; i++)
            {
                for (int j = 0; line[i].Slots != null && j < line[i].Slots.Count; j++)
                {
                    string found = LinePath(line[i].Slots[j], target, path + "," + i + "," + j + ",0");
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads MathML: tokens become texts, mrow is flattened, templates and their content
        /// forms (apply with divide, power, root) become formulas, anything else a text of its
        /// content. Text that is not well-formed XML throws.
        /// </summary>
        private static List<Item> Parse(string mathML)
        {
            List<Item> line = new List<Item>();
            Read(XDocument.Parse(mathML, LoadOptions.PreserveWhitespace).Root, line);
            return line;
        }

        private static void Read(XElement e, List<Item> line)
        {
            string name = e.Name.LocalName;
            List<XElement> args = e.Elements().ToList();
            if (name == "math" || name == "mrow")
            {
                foreach (XElement arg in args)
                    Read(arg, line);
                return;
            }
            string tag = name;
            if (name == "apply" && args.Count > 0 && new[] { "divide", "power", "root" }.Contains(args[0].Name.LocalName))
            {
                tag = args[0].Name.LocalName;
                args.RemoveAt(0);
            }
            int count;
            // Presentation templates are read by their own name, content ones only inside apply.
            if (SlotCount.TryGetValue(tag, out count) && (tag == name) == (tag[0] == 'm'))
            {
                Item formula = new Item { Tag = tag, Slots = new List<List<Item>>() };
                for (int i = 0; i < Math.Max(count, args.Count); i++)
                    formula.Slots.Add(new List<Item>());
                for (int i = 0; i < args.Count; i++)
                    Read(args[i], formula.Slots[count == 1 ? 0 : i]);
                formula.Slots.RemoveRange(count, formula.Slots.Count - count);
                line.Add(formula);
                return;
            }
            string v = e.Value.Trim();
            if (v.Length == 0)
                v = e.Value;
            if (v.Length > 0)
                line.Add(new Item { Tag = TokenTags.Contains(name) ? name : "mtext", V = v });
        }

        private static string MathML(List<Item> line)
        {
            return "<math display='block'>" + string.Concat(line.Select(i => ToXml(i).ToString(SaveOptions.DisableFormatting))) + "</math>";
        }

        private static XElement ToXml(Item item)
        {
            if (item.Slots == null)
                return new XElement(item.Tag, item.V);
            // A one-slot template holds its slot's items; several slots are one element each.
            IEnumerable<object> args = item.Slots.Count == 1 ? item.Slots[0].Select(ToXml)
                : item.Slots.Select(s => s.Count == 1 ? ToXml(s[0]) : new XElement("mrow", s.Select(ToXml)));
            if (item.Tag[0] == 'm')
                return new XElement(item.Tag, args);
            return new XElement("apply", new XElement(item.Tag), args);
        }
    }
}
