/*
 * Drives the running formula web service end to end. Each test posts SOAP envelopes through Call,
 * which reuses the instance's cookie container, and reads named result elements back with V. Edit
 * calls answer with a new selection string, undo and redo counts and a layout dump, which Texts
 * reduces to value@fontsize pairs. Tests that begin with SetMathML replace the session's document
 * first. The others rely on a fresh session starting blank, with an undo count of 1. The
 * ExportImage tests look into the server's web folder and log file under RepoRoot.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Formulator.Tests.Service
{
    /// <summary>
    /// Each web method of FmlEngine.asmx over HTTP in raw SOAP 1.1 envelopes, as any SOAP caller
    /// calls it; the calls of one test share its session cookie.
    /// </summary>
    [Collection("Service")]
    public class FmlEngineTests
    {
        /// <summary>
        /// The namespace of every request element, every response element and the SOAPAction value.
        /// </summary>
        private static readonly XNamespace Ns = "http://dallario.com/SLPlugin";
        private readonly ServiceFixture service;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test starts with an empty
        /// container. It therefore does not carry the session cookie of another test.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();

        public FmlEngineTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Returns the single MethodNameResponse element. Single throws if the answer holds none,
        /// or more than one.
        /// </summary>
        private XElement Call(string method, params object[] args)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            // Each argument becomes a child of the method element. Parameters built with P
            // therefore need no further wrapping.
            XElement envelope = new XElement(soap + "Envelope", new XElement(soap + "Body", new XElement(Ns + method, args)));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(service.BaseUrl + "FmlEngine.asmx");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // SOAP 1.1 expects the action in double quotes: the namespace, a slash, then the
            // method name.
            request.Headers["SOAPAction"] = "\"" + Ns + "/" + method + "\"";
            request.CookieContainer = cookies;
            byte[] data = Encoding.UTF8.GetBytes(envelope.ToString());
            using (Stream stream = request.GetRequestStream())
                stream.Write(data, 0, data.Length);
            using (WebResponse response = request.GetResponse())
                return XDocument.Load(response.GetResponseStream()).Descendants(Ns + method + "Response").Single();
        }

        private static XElement P(string name, params object[] content)
        {
            return new XElement(Ns + name, content);
        }

        /// <summary>
        /// Returns null when the element is missing, because of XElement's explicit string
        /// conversion.
        /// </summary>
        private static string V(XElement response, string name)
        {
            return (string)response.Element(Ns + name);
        }

        private string SetMathML(string mathML)
        {
            return V(Call("SetMathML", P("strMathML", mathML)), "SetMathMLResult");
        }

        private string GetMathML()
        {
            return V(Call("GetMathML"), "GetMathMLResult");
        }

        /// <summary>
        /// Joins every text node of a dump as value@size in document order. For example, texts "e"
        /// at 12 and "x" at 10 give "e@12 x@10", and a dump with no text gives "".
        /// </summary>
        private static string Texts(string dump)
        {
            return string.Join(" ", XElement.Parse(dump).Descendants("text").Select(t => (string)t.Attribute("v") + "@" + (string)t.Attribute("fsz")));
        }

        /// <summary>
        /// Compares the first four bytes with the PNG signature's 0x89 followed by "PNG".
        /// </summary>
        private static bool IsPng(byte[] bytes)
        {
            return bytes.Take(4).SequenceEqual(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' });
        }

        [Fact]
        public void SetMathML_AnswersLayoutDumpWithSlotFramesAndFigure()
        {
            XElement root = XElement.Parse(SetMathML("<math><mfrac><mi>x</mi><mn>2</mn></mfrac></math>"));
            XElement formula = root.Element("line").Element("formula");
            // The numerator and denominator appear as two frames, each holding a line with one
            // text, in that order.
            Assert.Equal(new[] { "x", "2" }, formula.Elements("frame").Select(f => (string)f.Element("line").Element("text").Attribute("v")));
            Assert.NotNull(formula.Element("figure").Element("pline"));
        }

        [Fact]
        public void GetMathML_AnswersDocumentKeptThroughRefusedMathML()
        {
            SetMathML("<math><msup><mi>e</mi><mi>x</mi></msup></math>");
            // The unclosed mi makes the call fail with a fault. The next GetMathML then shows the
            // earlier document, with display='block' added.
            Assert.Throws<WebException>(() => SetMathML("<math><mi>y</math>"));
            Assert.Equal("<math display='block'><msup><mi>e</mi><mi>x</mi></msup></math>", GetMathML());
        }

        [Fact]
        public void GetIndents_AnswersDefaultMargins()
        {
            XElement r = Call("GetIndents");
            // Each of the four margins must read 20.
            Assert.Equal(new[] { "20", "20", "20", "20" }, new[] { "left", "top", "right", "bottom" }.Select(n => V(r, n)));
        }

        [Fact]
        public void GetSubSetDesc_AnswersToolbarButtonsAndJpegStrip()
        {
            XElement r = Call("GetSubSetDesc", P("toolbarId", 0));
            Assert.Equal("Presentation", V(r, "title"));
            // There must be as many names as ids ending in "@t".
            Assert.Equal(r.Element(Ns + "names").Elements().Count(), r.Element(Ns + "ids").Elements().Count(e => ((string)e).EndsWith("@t")));
            // FF D8 is the start marker of a JPEG file.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, Convert.FromBase64String(V(r, "img")).Take(2));
        }

        [Fact]
        public void GetSubSetItemDesc_AnswersPaletteTipsAndIds()
        {
            XElement r = Call("GetSubSetItemDesc", P("toolbarId", 0), P("buttonId", 0));
            Assert.Contains("@frac", r.Element(Ns + "ids").Elements().Select(e => (string)e));
            Assert.Equal(r.Element(Ns + "ids").Elements().Count(), r.Element(Ns + "tips").Elements().Count());
        }

        [Fact]
        public void EmulateToolBarButton_MovesSelectionIntoFirstSlotAndIgnoresUnknownId()
        {
            SetMathML("<math><mi>x</mi></math>");
            XElement r = Call("EmulateToolBarButton", P("buttonId", "@frac"), P("sel", "0,0;0,1;1"));
            // The selection covers x. After @frac the caret is inside the first slot, just after x
            // (path 0,0,0,0,1). The undo count goes from 1 to 2 as SetMathML and the template each
            // add an entry.
            Assert.Equal(new[] { "0,0,0,0,1", "2" }, new[] { V(r, "sel"), V(r, "undoCount") });
            // An unknown id changes nothing, so the count stays 2 and the document below keeps an
            // empty denominator.
            Assert.Equal("2", V(Call("EmulateToolBarButton", P("buttonId", "@none"), P("sel", "0,1")), "undoCount"));
            Assert.Equal("<math display='block'><mfrac><mi>x</mi><mrow /></mfrac></math>", GetMathML());
        }

        [Fact]
        public void Char_InsertsIntoTextAtCaret()
        {
            SetMathML("<math><mi>ab</mi></math>");
            XElement r = Call("Char", P("charCode", 99), P("sel", "0,0,1"));
            // Code 99 ('c') is inserted at offset 1 inside the text "ab", giving "acb". The caret
            // moves to offset 2, and the text keeps size 12.
            Assert.Equal(new[] { "0,0,2", "2", "acb@12" }, new[] { V(r, "sel"), V(r, "undoCount"), Texts(V(r, "CharResult")) });
        }

        [Fact]
        public void Delete_RemovesItemAfterCaret()
        {
            SetMathML("<math><mi>x</mi><mn>2</mn></math>");
            XElement r = Call("Delete", P("sel", "0,0"));
            // With the caret at the line start, Delete removes x and the caret stays at 0,0.
            Assert.Equal(new[] { "0,0", "2@12" }, new[] { V(r, "sel"), Texts(V(r, "DeleteResult")) });
        }

        [Fact]
        public void Backspace_RemovesSelection()
        {
            SetMathML("<math><mi>x</mi><mo>+</mo><mn>2</mn></math>");
            XElement r = Call("Backspace", P("sel", "0,1;0,3;1"));
            // The selection spans + and 2. Removing it leaves x, with the caret after it at 0,1.
            Assert.Equal(new[] { "0,1", "x@12" }, new[] { V(r, "sel"), Texts(V(r, "BackspaceResult")) });
        }

        [Fact]
        public void Copy_AnswersSelectionAsMathMLAndKeepsIt()
        {
            SetMathML("<math><mi>x</mi><mo>+</mo><mn>2</mn></math>");
            XElement r = Call("Copy", P("sel", "0,0;0,2;1"));
            // Copy answers only the selected x and + as MathML, and returns the selection
            // unchanged.
            Assert.Equal(new[] { "<math display='block'><mi>x</mi><mo>+</mo></math>", "0,0;0,2;1" }, new[] { V(r, "CopyResult"), V(r, "sel") });
        }

        [Fact]
        public void Cut_AnswersSelectionAndRemovesIt()
        {
            SetMathML("<math><mi>x</mi><mo>+</mo><mn>2</mn></math>");
            XElement r = Call("Cut", P("sel", "0,1;0,3;0"));
            Assert.Equal("<math display='block'><mo>+</mo><mn>2</mn></math>", V(r, "CutResult"));
            // With flag 0 the caret would have been at the start. After the cut it sits where the
            // selection began, 0,1.
            Assert.Equal(new[] { "0,1", "2", "x@12" }, new[] { V(r, "sel"), V(r, "undoCount"), Texts(V(r, "strDump")) });
        }

        [Fact]
        public void Paste_InsertsMathMLOrPlainTextIntoBlankDocument()
        {
            // The session starts blank, and pasting one msqrt puts the caret after it at 0,1.
            Assert.Equal("0,1", V(Call("Paste", P("strText", "<math><msqrt><mn>2</mn></msqrt></math>"), P("sel", "0,0")), "sel"));
            XElement r = Call("Paste", P("strText", "ab"), P("sel", "0,1"));
            // Plain text "ab" becomes two mi items, moving the caret two places to 0,3. Each paste
            // adds an undo entry to the blank session's 1.
            Assert.Equal(new[] { "0,3", "3" }, new[] { V(r, "sel"), V(r, "undoCount") });
            Assert.Equal("<math display='block'><msqrt><mn>2</mn></msqrt><mi>a</mi><mi>b</mi></math>", GetMathML());
        }

        [Fact]
        public void GetShotcuts_BindsOneAndTwoKeySequencesToTemplates()
        {
            // The answer has the form id;keys entries joined by ':'. Keys hold one item, or two
            // joined by ','.
            string[][] entries = V(Call("GetShotcuts"), "GetShotcutsResult").Split(':').Select(e => e.Split(';')).ToArray();
            Assert.Contains(entries, e => !e[1].Contains(","));
            Assert.Contains(entries, e => e[1].Split(',').Length == 2);
            // Every shortcut id must be accepted, since an unknown id adds no undo entry. Entry i
            // therefore raises the count from i + 1 to i + 2.
            for (int i = 0; i < entries.Length; i++)
                Assert.Equal((i + 2).ToString(), V(Call("EmulateToolBarButton", P("buttonId", entries[i][0]), P("sel", "0,0")), "undoCount"));
        }

        [Fact]
        public void Undo_RestoresStateBeforeEdit()
        {
            Call("Char", P("charCode", 97), P("sel", "0,0"));
            XElement r = Call("Undo");
            // Undo returns to the blank start: caret 0,0, one undo and one redo entry, and no
            // text.
            Assert.Equal(new[] { "0,0", "1", "1", "" }, new[] { V(r, "sel"), V(r, "undoCount"), V(r, "redoCount"), Texts(V(r, "UndoResult")) });
        }

        [Fact]
        public void Redo_ReappliesUndoneEdit()
        {
            Call("Char", P("charCode", 97), P("sel", "0,0"));
            Call("Undo");
            XElement r = Call("Redo");
            // Redo brings "a" back with the caret after it and leaves no redo entry.
            Assert.Equal(new[] { "0,1", "2", "0", "a@12" }, new[] { V(r, "sel"), V(r, "undoCount"), V(r, "redoCount"), Texts(V(r, "RedoResult")) });
        }

        [Fact]
        public void SelectPreset_ContentPresetTypesContentTokens()
        {
            Call("SelectPreset", P("preset", 1));
            // Codes 120 ('x') and 55 ('7') are expected to type content tokens ci and cn under
            // preset 1.
            Call("Queue", P("eQueue", P("unsignedInt", 120), P("unsignedInt", 55)), P("sel", "0,0"));
            Assert.Equal("<math display='block'><ci>x</ci><cn>7</cn></math>", GetMathML());
        }

        [Fact]
        public void GetImage_AnswersPngBytes()
        {
            SetMathML("<math><msqrt><mi>x</mi></msqrt></math>");
            XElement r = Call("GetImage", P("format", "png"), P("dpi", 96), P("indents", 0));
            Assert.Equal("png", V(r, "format"));
            Assert.True(IsPng(Convert.FromBase64String(V(r, "GetImageResult"))));
        }

        [Fact]
        public void Queue_TypesCodesWithBackspaceAndDelete()
        {
            SetMathML("<math><mn>1</mn></math>");
            // Codes 97 and 98 type "ab" before the "1", 8 then removes the b, and 46 removes the
            // "1". This leaves "a" with the caret at 0,1.
            XElement r = Call("Queue", P("eQueue", new[] { 97, 98, 8, 46 }.Select(c => P("unsignedInt", c))), P("sel", "0,0"));
            Assert.Equal(new[] { "0,1", "a@12" }, new[] { V(r, "sel"), Texts(V(r, "QueueResult")) });
        }

        [Fact]
        public void ExportImage_WritesImageFileOnServerInsideTheExportFolder()
        {
            string name = "export-" + Guid.NewGuid() + ".png";
            string web = Path.Combine(service.RepoRoot, "DallaRioFormulatorSLPluginWeb");
            Call("ExportImage", P("pathOnServer", name), P("dpi", 192), P("indents", 5));
            // A bare file name must not be written into the web folder itself, only into its
            // export folder.
            Assert.False(File.Exists(Path.Combine(web, name)));
            byte[] bytes = File.ReadAllBytes(Path.Combine(web, "export", name));
            // The file is deleted before the PNG check, so it is removed even when that assertion
            // fails.
            File.Delete(Path.Combine(web, "export", name));
            Assert.True(IsPng(bytes));
        }

        [Fact]
        public void ExportImage_UnsupportedExtensionLogsFailureAndWritesNoFile()
        {
            string web = Path.Combine(service.RepoRoot, "DallaRioFormulatorSLPluginWeb");
            // The log path comes from the FmlEngineLogFile appSettings entry in the service's
            // Web.config.
            string setting = XDocument.Load(Path.Combine(web, "Web.config")).Descendants("add")
                .Single(e => (string)e.Attribute("key") == "FmlEngineLogFile").Attribute("value").Value;
            // Stripping a leading "~" and "/" makes an app-relative value such as "~/a.log"
            // relative to the web folder.
            string log = Path.Combine(web, setting.TrimStart('~', '/'));
            // Existing lines are counted so that the search below covers only what this call
            // appends. A missing log counts as 0 lines.
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            string name = "export-" + Guid.NewGuid() + ".txt";
            Call("ExportImage", P("pathOnServer", name), P("dpi", 96), P("indents", 5));
            Assert.False(File.Exists(Path.Combine(web, "export", name)));
            // The call itself succeeds, so the failure is visible only in the log.
            Assert.Contains("ExportImage failed: unsupported image format", string.Join("\n", File.ReadAllLines(log).Skip(before)));
        }

        [Fact]
        public void SetSymbolSize_ResizesScriptsAndKeepsSelection()
        {
            SetMathML("<math><msup><mi>e</mi><mi>x</mi></msup></math>");
            // Type 2 at size 10 is expected to shrink only the superscript x. The base e keeps 12,
            // and the selection comes back unchanged.
            XElement r = Call("SetSymbolSize", P("symbolType", 2), P("size", 10), P("sel", "0,0;0,1;1"));
            Assert.Equal(new[] { "0,0;0,1;1", "e@12 x@10" }, new[] { V(r, "sel"), Texts(V(r, "SetSymbolSizeResult")) });
        }
    }
}
