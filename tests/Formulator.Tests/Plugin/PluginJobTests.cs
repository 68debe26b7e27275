/*
 * Drives the plug-in end to end through a separate host process. Each test writes a script of
 * input lines, and Host runs PluginHost.exe under mono against the service shared by the Service
 * collection. The printed output is then searched line by line: After cuts out the lines that
 * answer one echoed input, and Caret and MathML pick single lines out of the output. Many tests
 * end their script with GetMathML, so MathML can read the final document. Assertions compare drawn
 * rectangles, caret lines, button and toolbar states and MathML text exactly, so any change to the
 * host's output format breaks them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Formulator.Tests.Plugin
{
    /// <summary>
    /// Each job of the plug-in, run as a user or the page's script runs it: App and Page created by
    /// the host (stubs/PluginHost) against the running web service, one input a line.
    /// </summary>
    [Collection("Service")]
    public class PluginJobTests
    {
        /// <summary>
        /// Comes from the Service collection, so every test here talks to the same service
        /// instance; BaseUrl and RepoRoot are read from it.
        /// </summary>
        private readonly ServiceFixture service;

        public PluginJobTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Runs the host on a page beside the service (or on pageUri) with the inputs, and returns
        /// what it printed.
        /// </summary>
        private string Host(string inputs, string pageUri = null, string initParams = "")
        {
            // The host is looked up beside the test assembly and started through mono. Its
            // arguments are the page URI, which defaults to index.html under the service's base
            // URL, followed by the initParams string.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PluginHost.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + (pageUri ?? service.BaseUrl + "index.html") + " " + initParams)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                // Single quotes become double quotes, so test strings can carry quoted text
                // without escapes. The trailing newline ends the last input, and closing stdin
                // tells the host there is nothing more to read.
                process.StandardInput.Write(inputs.Replace("'", "\"") + "\n");
                process.StandardInput.Close();
                // All output is read before WaitForExit, so the host cannot block on a full output
                // pipe. A nonzero exit code fails the test before any output is examined.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>
        /// The lines that the input's own echo starts, up to the next input.
        /// </summary>
        private static string[] After(string output, string input)
        {
            // If the echo "> input" never appears, SkipWhile consumes everything and the result is
            // empty. An input echoed twice yields only the lines after its first echo.
            return output.Split('\n').SkipWhile(l => l != "> " + input).Skip(1).TakeWhile(l => !l.StartsWith("> ")).ToArray();
        }

        private static string Caret(string output, string input)
        {
            // Single throws unless exactly one line after the input's echo starts with "caret ",
            // so an input that prints no caret or two carets fails the test.
            return After(output, input).Single(l => l.StartsWith("caret "));
        }

        /// <summary>
        /// The document's MathML, as page script gets it at the end of the inputs.
        /// </summary>
        private static string MathML(string output)
        {
            // Last picks the answer to the final GetMathMLAsync call. 44 is the length of the
            // prefix "event GetMathMLCompleted: Error=null Result=" (6 + 19 + 1 + 10 + 1 + 7), so
            // only the MathML text remains.
            return output.Split('\n').Last(l => l.StartsWith("event GetMathMLCompleted: Error=null Result=")).Substring(44);
        }

        /// <summary>
        /// Appended to an input script, it produces the final output line that MathML reads.
        /// </summary>
        private const string GetMathML = "\ncall GetMathMLAsync";

        [Fact]
        public void Start_ShowsBlankFormulaToolbarsAndLoadsShortcuts()
        {
            // The same checks run twice: once on the page served beside the service, and once on a
            // page at another address with FmlEngineURI in initParams naming the service's
            // FmlEngine.asmx. Both ways of reaching the engine must give an identical start.
            foreach (string output in new[]
            {
                Host("show\nkey Ctrl+F" + GetMathML),
                Host("show\nkey Ctrl+F" + GetMathML, "http://127.0.0.1:9/nowhere/index.html", "FmlEngineURI=" + service.BaseUrl + "FmlEngine.asmx")
            })
            {
                string[] shown = After(output, "show");
                // The show comes before Ctrl+F, so its first two lines are the blank formula's
                // placeholder rectangle at 20,20 (7.2 by 14.4) and the caret at the same spot.
                Assert.Equal(new[] { "rect 20 20 7.2 14.4", "caret 20 20 14.4 visible focused" }, shown.Take(2));
                foreach (string button in new[] { "new", "open", "save", "exportimg", "paste" })
                    Assert.Contains("button " + button + "@std enabled visible", shown);
                foreach (string button in new[] { "cut", "copy", "undo", "redo" })
                    Assert.Contains("button " + button + "@std disabled visible", shown);
                // The toolbar lines are compared in order, from TlbrPresentation up to the first
                // mathml line, so the engine's toolbars and buttons must arrive in exactly this
                // sequence.
                Assert.Equal(new[] { "toolbar TlbrPresentation visible", "button fracroot@t enabled visible", "button script@t enabled visible", "toolbar TlbrContent visible", "button arith@t enabled visible" },
                    shown.SkipWhile(l => !l.StartsWith("toolbar TlbrPresentation")).TakeWhile(l => !l.StartsWith("mathml")));
                // The expected result is a fraction with two empty rows.
                Assert.Equal("<math display='block'><mfrac><mrow /><mrow /></mfrac></math>", MathML(output));
            }
        }

        [Fact]
        public void Typing_FasterThanTheServiceKeepsTheOrder()
        {
            string output = Host("type 12+ab\nshow" + GetMathML);
            // Each character is drawn 7.2 to the right of the previous one, starting at x 20. The
            // caret after five characters therefore sits at 20 + 5 × 7.2 = 56. Digits become mn, +
            // becomes mo and letters become mi.
            Assert.Equal(new[] { "text '1' 20 20 12", "text '2' 27.2 20 12", "text '+' 34.4 20 12", "text 'a' 41.6 20 12", "text 'b' 48.8 20 12", "caret 56 20 14.4 visible focused" }.Select(l => l.Replace("'", "\"")),
                After(output, "show").Take(6));
            Assert.Equal("<math display='block'><mn>1</mn><mn>2</mn><mo>+</mo><mi>a</mi><mi>b</mi></math>", MathML(output));
        }

        [Fact]
        public void BackspaceAndDelete_RemoveAroundTheCaretAndNothingAtTheEdges()
        {
            // The inputs trace as follows. After "abc" the caret follows c. Left moves it between
            // b and c, and Back removes b. The first Delete removes c, and the second finds
            // nothing after the caret. Home goes to the start, where Back finds nothing before it.
            // Only a remains, with the caret at 20.
            string output = Host("type abc\nkey Left\nkey Back\nkey Delete\nkey Delete\nkey Home\nkey Back\nshow" + GetMathML);
            Assert.Equal("caret 20 20 14.4 visible focused", Caret(output, "show"));
            Assert.Equal("<math display='block'><mi>a</mi></math>", MathML(output));
        }

        [Fact]
        public void CaretKeys_MoveByCharactersWordsSlotsAndDocumentAndSelectWithShift()
        {
            // Each key is followed by show, so the caret lines extracted below come one per key,
            // in key order.
            string[] keys = { "Right", "Ctrl+Right", "Ctrl+Right", "End", "Left", "Up", "Left", "Down", "Right", "PageUp", "PageDown", "Home", "Ctrl+End", "Ctrl+Left", "Shift+Left", "Shift+Ctrl+Home" };
            string output = Host("call SetMathMLAsync <math><mi>ab</mi><mo>+</mo><mi>c</mi><mfrac><mi>x</mi><mi>yz</mi></mfrac></math>\n" + string.Join("\n", keys.Select(k => "key " + k + "\nshow")));
            // Each entry is the caret's x, y and height, taken from between "caret " and "
            // visible". A height of 33.6 belongs to the top-level line, which holds the fraction,
            // and 14.4 to a slot inside the fraction.
            Assert.Equal(new[]
            {
                "27.2 20 33.6", "34.4 20 33.6", "41.6 20 33.6", "68 20 33.6", "65.6 39.2 14.4", "62 20 14.4", "54.8 20 14.4", "51.2 39.2 14.4",
                "58.4 39.2 14.4", "62 20 14.4", "58.4 39.2 14.4", "20 20 33.6", "68 20 33.6", "48.8 20 33.6", "41.6 20 33.6", "20 20 33.6"
            }, output.Split('\n').Where(l => l.StartsWith("caret ")).Select(l => l.Substring(6, l.IndexOf(" visible") - 6)));
            // Only two lines end in "filled". Shift+Left after Ctrl+Left selects the 7.2-wide c at
            // 41.6 (ab spans 20 to 34.4 and + spans 34.4 to 41.6). Shift+Ctrl+Home yields a
            // rectangle from x 20 to 41.6.
            Assert.Equal(new[] { "rect 41.6 20 7.2 33.6 filled", "rect 20 20 21.6 33.6 filled" }, output.Split('\n').Where(l => l.EndsWith("filled")));
            Assert.Contains("button copy@std enabled visible", output.Split('\n'));
        }

        [Fact]
        public void Mouse_ClickPlacesTheCaretAndDragSelects()
        {
            string output = Host("call SetMathMLAsync <math><mi>ab</mi><mo>+</mo><mi>c</mi></math>\nmouse down 36 25\nmouse up 36 25\nshow\nmouse down 41 25\nmouse move 21 25\nmouse up 21 25\nshow\nkey Delete" + GetMathML);
            // A click at x 36 is nearest the boundary after ab, at 20 + 2 × 7.2 = 34.4, so the
            // caret goes there.
            Assert.Equal("caret 34.4 20 14.4 visible focused", Caret(output, "show"));
            // Element 2 of the split is the text after the second show, the one that follows the
            // drag.
            string[] dragged = output.Split(new[] { "> show" }, StringSplitOptions.None)[2].Split('\n');
            // Dragging from x 41 back to 21 selects 20 to 41.6, the 21.6 width of ab and +. Delete
            // then leaves only c.
            Assert.Contains("rect 20 20 21.6 14.4 filled", dragged);
            Assert.Equal("<math display='block'><mi>c</mi></math>", MathML(output));
        }

        [Fact]
        public void Shortcuts_OneAndTwoKeySequencesInsertTemplatesAndOtherKeysType()
        {
            // Ctrl+F inserts the fraction. Ctrl+R followed by Q completes a sequence that puts a
            // square root in the first slot, and 2 is typed into it. Ctrl+R followed by A is not a
            // sequence, and the expected MathML holds only one a after the 2.
            string output = Host("key Ctrl+F\nkey Ctrl+R\nkey Q\ntype 2\nkey Ctrl+R\nkey A\ntype a" + GetMathML);
            Assert.Equal("<math display='block'><mfrac><msqrt><mn>2</mn><mi>a</mi></msqrt><mrow /></mfrac></math>", MathML(output));
        }

        [Fact]
        public void MathToolbar_PaletteShowsTheEngineItemsAndInsertsTheChosenTemplate()
        {
            // The palette items may print after the click or by the next show, so both stretches
            // are searched together. The power template lands inside the square root after x,
            // because the caret is still in the root's slot.
            string output = Host("click fracroot@t\nshow\nclick @sqrt\ntype x\nclick arith@t\nclick @power\nshow" + GetMathML);
            Assert.Equal(new[] { "item @frac Fraction", "item @sqrt Square root", "item @root Root" }, After(output, "click fracroot@t").Concat(After(output, "show")).Where(l => l.StartsWith("item ")));
            Assert.Equal("<math display='block'><msqrt><mi>x</mi><apply><power /><mrow /><mrow /></apply></msqrt></math>", MathML(output));
        }

        [Fact]
        public void Files_NewOpenSaveAndImageWithACancelledDialog()
        {
            // A GUID makes the directory unique per run, and finally removes it with everything
            // written into it.
            string dir = Path.Combine(Path.GetTempPath(), "fml-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            try
            {
                string open = Path.Combine(dir, "in.mml"), save = Path.Combine(dir, "out.mml"), image = Path.Combine(dir, "out.png");
                File.WriteAllText(open, "<math><mi>q</mi><mn>7</mn></math>");
                // Each dialog line sets the answer for the next file dialog. The first open reads
                // in.mml, the second is cancelled and must leave q7 in place. BtnScale index 0 is
                // chosen before the image is exported.
                string output = Host("dialog " + open + "\nclick BtnOpen\ndialog cancel\nclick BtnOpen\nshow\ndialog " + save + "\nclick BtnSave\nchoose BtnScale 0\ndialog " + image + "\nclick BtnExportImg\nclick BtnNew\nshow");
                Assert.Contains("text \"q\" 20 20 12", After(output, "show"));
                // The saved file is read back as UTF-16 (Encoding.Unicode), and must hold the
                // opened formula unchanged.
                Assert.Equal("<math display='block'><mi>q</mi><mn>7</mn></math>", File.ReadAllText(save, Encoding.Unicode));
                // The exported file must start with the four PNG signature bytes.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(image).Take(4));
                Assert.Equal("rect 20 20 7.2 14.4", output.Split(new[] { "> show" }, StringSplitOptions.None)[2].Split('\n')[1]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Clipboard_CutCopyPasteAndUndoRedoFollowTheCounts()
        {
            // The script runs as follows. Shift+Home selects ab, which is copied and then cut. A
            // click at x 20 puts the caret at the start, and two pastes give abab. Undo takes one
            // paste back, and Redo restores it.
            string output = Host("type ab\nkey Shift+Home\nclick BtnCopy\nclick BtnCut\nshow\nmouse down 20 25\nmouse up 20 25\nclick BtnPaste\nclick BtnPaste\nclick BtnUndo\nshow\nclick BtnRedo\nshow" + GetMathML);
            // Skip(1) drops the text before the first show, so shows[0], shows[1] and shows[2]
            // hold the lines after each show in turn.
            string[][] shows = output.Split(new[] { "> show" }, StringSplitOptions.None).Skip(1).Select(s => s.Split('\n')).ToArray();
            // After the cut the line is back to the empty placeholder, and with no selection copy
            // is disabled.
            Assert.Contains("rect 20 20 7.2 14.4", shows[0]);
            Assert.Contains("button copy@std disabled visible", shows[0]);
            // After one undo of two pastes both undo and redo are enabled. The redo that follows
            // uses up the redo step, so redo is disabled in the last show.
            Assert.Contains("button redo@std enabled visible", shows[1]);
            Assert.Contains("button undo@std enabled visible", shows[1]);
            Assert.Contains("button redo@std disabled visible", shows[2]);
            Assert.Equal("<math display='block'><mi>a</mi><mi>b</mi><mi>a</mi><mi>b</mi></math>", MathML(output));
        }

        [Fact]
        public void ScaleAndEditMode_ScaleTheCanvasAndTypeContentTokens()
        {
            // BtnScale index 3 is expected to give scale 1.5,1.5. Edit mode 1 types x2 as the
            // content tokens ci and cn, and switching back to mode 0 types y as mi.
            string output = Host("choose BtnScale 3\nchoose BtnEditMode 1\nmouse up 0 0\ntype x2\nchoose BtnEditMode 0\ntype y\nshow" + GetMathML);
            Assert.Contains("scale 1.5,1.5", After(output, "show"));
            Assert.Equal("<math display='block'><ci>x</ci><cn>2</cn><mi>y</mi></math>", MathML(output));
        }

        [Fact]
        public void MathMLTab_ShowsTheFormulaAndAppliesEditedMathMLOnReturn()
        {
            // Switching to tab 1 shows the formula's MathML in the output. The text input puts new
            // MathML in the box, and switching back to tab 0 applies it, so the second show draws
            // q.
            string output = Host("type a\nchoose LayoutTab 1\nshow\ntext MMLTextBox <math><msqrt><mi>q</mi></msqrt></math>\nchoose LayoutTab 0\nshow");
            Assert.Contains("mathml <math display='block'><mi>a</mi></math>", After(output, "show"));
            Assert.Contains("text \"q\"", output.Split(new[] { "> show" }, StringSplitOptions.None)[2]);
        }

        [Fact]
        public void PageScript_CallsCompleteWithTheirEventsAndPropertiesApply()
        {
            string name = "script-" + Guid.NewGuid() + ".png";
            // The GUID keeps the exported name unique, and the path is where the export is
            // expected under the repository root.
            string exported = Path.Combine(service.RepoRoot, "DallaRioFormulatorSLPluginWeb", "export", name);
            string output = Host("call SetMathMLAsync <math><mi>z</mi></math>\ncall GetMathMLAsync\ncall ExportImageAsync " + name + " 96 0\ncall ExportImageAsync x.tif 96 0\n"
                + "call GetImageAsync png 96 0\ncall SetSymbolSizeAsync 1 20\nget RegularSymbolSize\nget LargeSymbolSize\nget SubscriptSize\nget SubSubscriptSize\n"
                + "call SetToolbarButtonVisibile script@t false\nput ExpressionContentToolbarVisibile false\nget ExpressionContentToolbarVisibile\nput TabBarVisible false\nget TabBarVisible\n"
                + "put ExpressionStandardToolbarVisibile false\nget ExpressionStandardToolbarVisibile\nput ExpressionPresentationToolbarVisibile false\nget ExpressionPresentationToolbarVisibile\n"
                + "put MarginLeft 5\nput MarginTop 6\nput MarginRight 7\nput MarginBottom 8\nget MarginLeft\nget MarginTop\nget MarginRight\nget MarginBottom\nput ScaleInt 1.5,1.5\nget ScaleInt\nshow");
            // The file's existence is read, and the file removed, before any assertion runs, so a
            // failing assertion still leaves no file behind.
            bool written = File.Exists(exported);
            File.Delete(exported);
            Assert.True(written);
            Assert.Equal("event SetMathMLCompleted: Error=null Result=", After(output, "call SetMathMLAsync <math><mi>z</mi></math>").Single());
            Assert.Equal("event GetMathMLCompleted: Error=null Result=<math display='block'><mi>z</mi></math>", After(output, "call GetMathMLAsync").Last());
            Assert.Equal("event ExportImageCompleted: Error=null Result=", After(output, "call ExportImageAsync " + name + " 96 0").Single());
            // An unsupported extension is reported as an exception line instead of a completed
            // event.
            Assert.Equal("exception: Unsupported image format 'tif'", After(output, "call ExportImageAsync x.tif 96 0").Single());
            // GetImageAsync's result is a data URI. The base64 after the "data:image/png;base64,"
            // prefix must decode to bytes that start with the PNG signature.
            string uri = After(output, "call GetImageAsync png 96 0").Single().Split(new[] { "Result=" }, StringSplitOptions.None)[1];
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, Convert.FromBase64String(uri.Substring("data:image/png;base64,".Length)).Take(4));
            Assert.Equal("event SetSymbolSizeCompleted: Error=null Result=", After(output, "call SetSymbolSizeAsync 1 20").Single());
            // Only get inputs print non-empty "= " lines; lines that are exactly "= " are left
            // out. The thirteen values follow the gets in order: four symbol sizes after
            // SetSymbolSizeAsync 1 20, four toolbar or tab-bar flags, four margins, then the
            // scale.
            Assert.Equal(new[] { "= 20", "= 17", "= 9", "= 6", "= False", "= False", "= False", "= False", "= 5", "= 6", "= 7", "= 8", "= 1.5,1.5" }, output.Split('\n').Where(l => l.StartsWith("= ") && l != "= ").ToArray());
            string[] shown = After(output, "show");
            // z is drawn at size 20, the regular size just set. Hidden buttons and toolbars still
            // print, marked collapsed.
            Assert.Contains("text \"z\" 20 20 20", shown);
            Assert.Contains("button script@t enabled collapsed", shown);
            Assert.Contains("toolbar TlbrContent collapsed", shown);
            Assert.Contains("toolbar TlbrStd collapsed", shown);
            Assert.Contains("toolbar TlbrPresentation collapsed", shown);
            Assert.Contains("scale 1.5,1.5", shown);
        }

        [Fact]
        public void UnhandledError_IsReportedToThePage()
        {
            // The MathML lacks its closing mi and is applied when the tab switches back. The host
            // prints the failure as an Eval line throwing an Error to the page, and the formula
            // stays the blank placeholder.
            string output = Host("choose LayoutTab 1\ntext MMLTextBox <math><mi>q</math>\nchoose LayoutTab 0\nshow");
            Assert.StartsWith("Eval: throw new Error(\"Unhandled Error in Silverlight 2 Application ", After(output, "choose LayoutTab 0").Single(l => l.StartsWith("Eval: ")));
            Assert.Contains("rect 20 20 7.2 14.4", After(output, "show"));
        }
    }
}
