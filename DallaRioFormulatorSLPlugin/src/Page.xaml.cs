/*
 * Hosts an equation editor in the browser plugin. Edits go to a remote SOAP engine, and each reply
 * carries a layout dump that fmlDoc loads, draws, and uses for the caret and selection. Keys,
 * mouse and toolbar clicks either move the caret locally through fmlDoc.Root or call proxy with
 * the current selection string; the matching FmlEngProxy_* handler applies the reply and calls
 * UpdateAll. Character, Backspace and Delete input is serialized through lockBuffer. curState
 * flags tell the shared completion handlers which caller asked, so they can raise a script event,
 * fill the MathML tab or write a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Linq;
using DallaRio.Formulator.SLPlugin.Interaction;

namespace DallaRio.Formulator.SLPlugin
{
    [ ScriptableType() ]
public partial class Page : UserControl
    {
        /// <summary>
        /// Client-side model of the formula. It is rebuilt from every layout dump the engine
        /// returns, and through Root it answers all caret, selection and drawing questions.
        /// </summary>
        private FmlDocument fmlDoc = new FmlDocument();
        private Popup toolbarPopup = new Popup();
        /// <summary>
        /// Keyboard shortcut table. It stays empty until the GetShotcuts reply loads it, so until
        /// then Translate in Layout_KeyDown has nothing to match.
        /// </summary>
        private Accels.Accelerator accelerators = new Accels.Accelerator();
        /// <summary>
        /// Drives the deferred unlock. Each completed edit starts it, and its Tick either flushes
        /// buffered keys or releases the lock.
        /// </summary>
        private DispatcherTimer unlockTimer = new DispatcherTimer();
        private Rect layoutMargins = new Rect();
        /// <summary>
        /// Current zoom factor on each axis. It is kept in step with the Scale transform, and
        /// LPtoDP and DPtoLP use it to convert between document and screen units.
        /// </summary>
        private Point scaleInt = new Point();
        /// <summary>
        /// Clip geometry for Presentation, reused across updates; UpdateClipRect sizes it to the
        /// visible client area.
        /// </summary>
        private RectangleGeometry clipRect = new RectangleGeometry();

        /// <summary>
        /// Parsed toolbars.xml. It is read once in the constructor to build the toolbars, then
        /// queried again on every math button click to find button numbers and subset images.
        /// </summary>
        private XDocument xToolbarInfo;
        /// <summary>
        /// Side, in pixels, of one symbol slice in a subset sprite image and of each popup button;
        /// slice n starts at x = 128 * n.
        /// </summary>
        private const int mathPopupImageHeight = 128;
        /// <summary>
        /// Render scale for the popup grid. A 128-pixel button with 4-pixel margins shows as 32
        /// pixels with 1-pixel margins, matching the toolbar buttons.
        /// </summary>
        private const double mathPopupImageScale = 0.25;
        private const int toolbarButtonHeight = 32;
        
        /// <summary>
        /// Private clipboard text for browsers other than the one matched by name in Paste. Copy
        /// and Cut replies fill it, and Paste reads it.
        /// </summary>
        private string innerBuffer = "";
        private FmlEngineRef.FmlEngineSoapClient proxy = null;
        /// <summary>
        /// MathML from the last fetch. GetMathMLAsync returns it, and switching to tab 0 compares
        /// it with the text box to decide whether to send the text back.
        /// </summary>
        private string curMathML = "";
        /// <summary>
        /// Empty block math document, sent on load and by the New button.
        /// </summary>
        private const string blankMathML = "<math display = 'block'>\r\n</math>";

        /// <summary>
        /// Math toolbar button clicked last. The subset reply handler reads it to find the sprite
        /// image and place the popup, so a second click before the reply changes which button both
        /// steps use.
        /// </summary>
        private Button activeTlbrButton;
        private bool isMouseDown;
        /// <summary>
        /// Null means no edit is in flight. A non-null list means one request is pending, and the
        /// list holds the codes typed meanwhile, in order.
        /// </summary>
        private List<uint> lockBuffer;
        /// <summary>
        /// One dialog shared by MathML save and image export; the completion handlers write to
        /// whichever file it returned last.
        /// </summary>
        private SaveFileDialog saveDlg;
        private OpenFileDialog openDlg;
        /// <summary>
        /// Undo and redo depth reported by the engine. UpdateToolbars enables Undo only when
        /// undoCount is above 1 and Redo when redoCount is above 0.
        /// </summary>
        private int undoCount;
        private int redoCount;
        /// <summary>
        /// Flags recording which caller started a pending request. The shared completion handlers
        /// read them to decide whether to raise a script event, fill the text tab or write a file.
        /// </summary>
        private StateFlag curState;
        /// <summary>
        /// Set to false while Layout_Loaded wires the handlers and to true once the startup
        /// requests are sent.
        /// </summary>
        private bool _loaded;

        #region Events
        /// <summary>
        /// Completion events visible to page script. Each fires only after a request started
        /// through the matching scriptable method, and carries its result as the first element of
        /// the results array.
        /// </summary>
        public event EventHandler<SLPAsyncCompletedEventArgs> GetMathMLCompleted;
        public event EventHandler<SLPAsyncCompletedEventArgs> SetMathMLCompleted;
        public event EventHandler<SLPAsyncCompletedEventArgs> ExportImageCompleted;
        public event EventHandler<SLPAsyncCompletedEventArgs> GetImageCompleted;
        public event EventHandler<SLPAsyncCompletedEventArgs> SetSymbolSizeCompleted;
        #endregion
        #region ServerMethods
        /// <summary>
        /// Starts a fetch and returns at once with the MathML cached from the previous fetch, which
        /// is empty before the first. The fresh text arrives later through GetMathMLCompleted.
        /// </summary>
        [ScriptableMember()]
        public string GetMathMLAsync()
        {
            curState |= StateFlag.GetMathML;
            proxy.GetMathMLAsync();
            return curMathML;
        }
        /// <summary>
        /// Sends new MathML. The SetMathML flag makes the completion handler raise
        /// SetMathMLCompleted after the document reloads, unless the engine returns an empty dump.
        /// </summary>
        [ScriptableMember()]
        public void SetMathMLAsync(string mathML)
        {
            curState |= StateFlag.SetMathML;
            proxy.SetMathMLAsync(mathML);
        }

        /// <summary>
        /// Asks the engine to write the image to a path on the server; the extension only gates the
        /// call. For example, img.jpg passes as jpeg and img.tif throws. The match is
        /// case-sensitive, so IMG.PNG throws too.
        /// </summary>
        [ScriptableMember()]
        public void ExportImageAsync(string pathOnServer, int dpi, double indents)
        {
            string imageFormat = Path.GetExtension(pathOnServer).TrimStart('.');
            switch (imageFormat)
            {
                case "bmp":
                case "gif":
                case "jpeg":
                case "png":
                    break;
                case "jpg":
                    imageFormat = "jpeg";
                    break;
                default:
                    throw new Exception("Unsupported image format '" + imageFormat + "'");
            }

            // Set just before the call so the completion handler knows to raise
            // ExportImageCompleted.
            curState |= StateFlag.ExportImage;
            proxy.ExportImageAsync(pathOnServer, dpi, indents);
        }
        /// <summary>
        /// Requests image bytes in the given format, renaming jpg to jpeg before sending. With the
        /// GetImage flag set, the reply becomes a base64 data URI for script instead of being
        /// written to saveDlg's file.
        /// </summary>
        [ScriptableMember()]
        public void GetImageAsync(string imageFormat, int dpi, double indents)
        {
            switch (imageFormat)
            {
                case "bmp":
                case "gif":
                case "jpeg":
                case "png":
                    break;
                case "jpg":
                    imageFormat = "jpeg";
                    break;
                default:
                    throw new Exception("Unsupported image format '" + imageFormat + "'");
            }

            curState |= StateFlag.GetImage;
            proxy.GetImageAsync(imageFormat, dpi, indents);
        }

        /// <summary>
        /// Maps 0 to large symbols, 1 to regular, 2 to subscript and 3 to sub-subscript. The local
        /// size is stored before the request, so the size getters reflect it at once, and the
        /// selection is sent so the reply can restore it. Any other value throws before anything
        /// changes.
        /// </summary>
        [ScriptableMember()]
        public void SetSymbolSizeAsync(int symbolType, double size)
        {
            switch (symbolType)
            {
                case 0:
                    fmlDoc.SizeLargeSymbol = size;
                    break;
                case 1:
                    fmlDoc.SizeRegularSymbol = size;
                    break;
                case 2:
                    fmlDoc.SizeSubscript = size;
                    break;
                case 3:
                    fmlDoc.SizeSubSubscript = size;
                    break;
                default:
                    throw new Exception("Invalid symbol type " + symbolType.ToString());
            }
            proxy.SetSymbolSizeAsync(symbolType, size, fmlDoc.Root.SaveSelectionInfo());
        }

        /// <summary>
        /// The second '@'-separated part of the id picks the toolbar set. "std" searches TlbrStd
        /// for a Button or ComboBox whose Tag equals the whole id; "t" searches both generated
        /// toolbars. Only the first match per panel changes. Ids without '@' or with another suffix
        /// do nothing. For cut@std, res[1] is "std".
        /// </summary>
        [ScriptableMember()]
        public void SetToolbarButtonVisibile(string buttonId, bool isVisible)
        {
            string[] res = buttonId.Split('@');
            if (res.Length > 1)
                switch (res[1])
                {
                    case "std":
                        foreach (UIElement ch in TlbrStd.Children)
                        {
                            // Types are compared by exact name, so subclasses of Button or
                            // ComboBox are not matched.
                            if (ch.GetType().ToString() == "System.Windows.Controls.Button" && ((Button)ch).Tag.ToString() == buttonId)
                            { ch.Visibility = (isVisible) ? Visibility.Visible : Visibility.Collapsed; break; }
                            if (ch.GetType().ToString() == "System.Windows.Controls.ComboBox" && ((ComboBox)ch).Tag.ToString() == buttonId)
                            { ch.Visibility = (isVisible) ? Visibility.Visible : Visibility.Collapsed; break; }
                        }
                        break;
                    case "t":
                        // Toolbars tagged "0" and "1" are both scanned; a match in the first does
                        // not stop the scan of the second.
                        foreach (UIElement ch in GetToolbar("0").Children)
                        {
                            if (ch.GetType() == typeof(Button) && ((Button)ch).Tag.ToString() == buttonId)
                            { ch.Visibility = (isVisible) ? Visibility.Visible : Visibility.Collapsed; break; }
                        }
                        foreach (UIElement ch in GetToolbar("1").Children)
                        {
                            if (ch.GetType() == typeof(Button) && ((Button)ch).Tag.ToString() == buttonId)
                            { ch.Visibility = (isVisible) ? Visibility.Visible : Visibility.Collapsed; break; }
                        }
                        break;
                }
        }
        #endregion
        /// <summary>
        /// Setting applies the zoom to the Scale transform and the cached factor but does not
        /// redraw; callers such as ScaleChanged follow it with UpdateAll.
        /// </summary>
        [ScriptableMember()]
        public Point ScaleInt
        {
            get
            {
                return scaleInt;
            }
            set
            {
                Scale.ScaleX = value.X;
                Scale.ScaleY = value.Y;
                scaleInt = value;
            }
        }
        /// <summary>
        /// Thickness is a value type, so each setter copies Margin, changes one side and assigns it
        /// back. It then reruns UpdateAll so the clip and scroll state follow the new size.
        /// </summary>
        [ScriptableMember()]
        public double MarginLeft
        {
            get
            {
                return Margin.Left;
            }
            set
            {
                Thickness th = Margin;
                th.Left = value;
                Margin = th;
                UpdateAll();
            }
        }
        [ScriptableMember()]
        public double MarginTop
        {
            get
            {
                return Margin.Top;
            }
            set
            {
                Thickness th = Margin;
                th.Top = value;
                Margin = th;
                UpdateAll();
            }
        }
        [ScriptableMember()]
        public double MarginRight
        {
            get
            {
                return Margin.Right;
            }
            set
            {
                Thickness th = Margin;
                th.Right = value;
                Margin = th;
                UpdateAll();
            }
        }
        [ScriptableMember()]
        public double MarginBottom
        {
            get
            {
                return Margin.Bottom;
            }
            set
            {
                Thickness th = Margin;
                th.Bottom = value;
                Margin = th;
                UpdateAll();
            }
        }
        /// <summary>
        /// Collapsing removes the toolbar from layout, and UpdateAll then recomputes the client
        /// area and clip.
        /// </summary>
        [ScriptableMember()]
        public bool ExpressionStandardToolbarVisibile
        {
            get
            {
                if (TlbrStd.Visibility != Visibility.Visible)
                    return false; 
                return true;
            }
            set
            {
                if (value)
                    TlbrStd.Visibility = Visibility.Visible;
                else
                    TlbrStd.Visibility = Visibility.Collapsed;
                UpdateAll();
            }
        }
        /// <summary>
        /// Toolbar "0" is the first one built from toolbars.xml, and "1" below is the second.
        /// GetToolbar throws if no panel has that Tag.
        /// </summary>
        [ScriptableMember()]
        public bool ExpressionPresentationToolbarVisibile
        {
            get
            {
                if (this.GetToolbar("0").Visibility != Visibility.Visible)
                    return false;
                return true;
            }
            set
            {
                StackPanel tlbr = this.GetToolbar("0");
                if (value)
                    tlbr.Visibility = Visibility.Visible;
                else
                    tlbr.Visibility = Visibility.Collapsed;
                UpdateAll();            
            }
        }
        [ScriptableMember()]
        public bool ExpressionContentToolbarVisibile
        {
            get
            {
                if (this.GetToolbar("1").Visibility != Visibility.Visible)
                    return false;
                return true;
            }
            set
            {
                StackPanel tlbr = this.GetToolbar("1");
                if (value)
                    tlbr.Visibility = Visibility.Visible;
                else
                    tlbr.Visibility = Visibility.Collapsed;
                UpdateAll();
            }
        }
        /// <summary>
        /// The getter reads only the first tab item, while the setter shows or hides every item.
        /// </summary>
        [ScriptableMember()]
        public bool TabBarVisible
        {
            get
            {
                return ((UIElement)LayoutTab.Items[0]).Visibility == Visibility.Visible;
            }
            set
            {
                foreach (UIElement el in LayoutTab.Items)
                    el.Visibility = (value) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// These getters return fmlDoc's values, which SetSymbolSizeAsync updates before the engine
        /// replies.
        /// </summary>
        [ScriptableMember()]
        public double LargeSymbolSize
        {
            get
            {
                return fmlDoc.SizeLargeSymbol;
            }
        }
        [ScriptableMember()]
        public double RegularSymbolSize
        {
            get
            {
                return fmlDoc.SizeRegularSymbol;
            }
        }
        [ScriptableMember()]
        public double SubscriptSize
        {
            get
            {
                return fmlDoc.SizeSubscript;
            }
        }
        [ScriptableMember()]
        public double SubSubscriptSize
        {
            get
            {
                return fmlDoc.SizeSubSubscript;
            }
        }
        /// <summary>
        /// Builds the SOAP client before the XAML loads. With no custom engine address, the service
        /// is expected next to the host page: a page at .../app/index.html gives
        /// .../app/FmlEngine.asmx.
        /// </summary>
        public Page()
        {
            string customURI = ((App)Application.Current).CustomFmlEngineURI;
            if (customURI == "")
            {
                string path = HtmlPage.Document.DocumentUri.AbsoluteUri;
                path = path.Remove(path.LastIndexOf("/"));
                path += "/FmlEngine.asmx";
                proxy = new FmlEngineRef.FmlEngineSoapClient("FmlEngineSoap", path);
            }
            else
            {
                proxy = new FmlEngineRef.FmlEngineSoapClient("FmlEngineSoap", customURI);
            }


            InitializeComponent();
            // Exposes the ScriptableMember members to page script under the name "Page".
            HtmlPage.RegisterScriptableObject("Page", this);
            // Margins
            layoutMargins.X = this.Expression_Layout.Margin.Left;
            layoutMargins.Y = this.Expression_Layout.Margin.Top;
            // X and Y keep the left and top margins. Width and Height keep the sums left+right and
            // top+bottom, which GetClientRect subtracts from the viewport. They are captured once,
            // here.
            layoutMargins.Width = this.Expression_Layout.Margin.Right + this.Expression_Layout.Margin.Left;
            layoutMargins.Height = this.Expression_Layout.Margin.Bottom + this.Expression_Layout.Margin.Top;
            // Scale
            scaleInt.X = Scale.ScaleX;
            // Seeds the cached zoom from the XAML transform so coordinate conversion matches it
            // before any zoom change.
            scaleInt.Y = Scale.ScaleY;

            fmlDoc.MainPage = this;

            // SaveFileDialog initialization
            saveDlg = new SaveFileDialog();

            openDlg = new OpenFileDialog();
            // A failure to set the filter is reported in a message box, and construction
            // continues.
            try
            {
                openDlg.Filter = "MathML Files (.mml)|*.mml|All Files (*.*)|*.*";
                openDlg.FilterIndex = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error configuring OpenFileDialog: " + ex.Message);
            }

            // The class later finds each toolbar panel by its Tag, and createToolbars adds one
            // panel per toolbar element.
            xToolbarInfo = XDocument.Load("toolbars.xml");
            this.createToolbars();
        }
        /// <summary>
        /// Handlers are attached here, and then three startup requests go out: shortcuts, indents
        /// and a blank document. That SetMathMLAsync call is made without the SetMathML flag, so no
        /// SetMathMLCompleted event reaches script for it.
        /// </summary>
        private void Layout_Loaded(object sender, RoutedEventArgs e)
        {
            this._loaded = false;
            proxy.GetMathMLCompleted += new EventHandler<FmlEngineRef.GetMathMLCompletedEventArgs>(FmlEngProxy_GetMathMLCompleted);
            proxy.SetMathMLCompleted += new EventHandler<FmlEngineRef.SetMathMLCompletedEventArgs>(FmlEngProxy_SetMathMLCompleted);
            proxy.GetIndentsCompleted += new EventHandler<FmlEngineRef.GetIndentsCompletedEventArgs>(FmlEngProxy_GetIndentsCompleted);
            proxy.CharCompleted += new EventHandler<FmlEngineRef.CharCompletedEventArgs>(FmlEngProxy_CharCompleted);
            proxy.DeleteCompleted += new EventHandler<FmlEngineRef.DeleteCompletedEventArgs>(FmlEngProxy_DeleteCompleted);
            proxy.BackspaceCompleted += new EventHandler<FmlEngineRef.BackspaceCompletedEventArgs>(FmlEngProxy_BackspaceCompleted);
            proxy.CopyCompleted += new EventHandler<FmlEngineRef.CopyCompletedEventArgs>(FmlEngProxy_CopyCompleted);
            proxy.CutCompleted += new EventHandler<FmlEngineRef.CutCompletedEventArgs>(FmlEngProxy_CutCompleted);
            proxy.PasteCompleted += new EventHandler<FmlEngineRef.PasteCompletedEventArgs>(FmlEngProxy_PasteCompleted);
            proxy.GetSubSetDescCompleted += new EventHandler<FmlEngineRef.GetSubSetDescCompletedEventArgs>(FmlEngProxy_GetSubSetDescCompleted);
            proxy.GetSubSetItemDescCompleted += new EventHandler<FmlEngineRef.GetSubSetItemDescCompletedEventArgs>(FmlEngProxy_GetSubSetItemDescCompleted);
            proxy.EmulateToolBarButtonCompleted += new EventHandler<FmlEngineRef.EmulateToolBarButtonCompletedEventArgs>(FmlEngProxy_EmulateToolBarButtonCompleted);
            proxy.GetShotcutsCompleted += new EventHandler<FmlEngineRef.GetShotcutsCompletedEventArgs>(FmlEngProxy_GetShotcutsCompleted);
            proxy.UndoCompleted += new EventHandler<FmlEngineRef.UndoCompletedEventArgs>(FmlEngProxy_UndoCompleted);
            proxy.RedoCompleted += new EventHandler<FmlEngineRef.RedoCompletedEventArgs>(FmlEngProxy_RedoCompleted);
            proxy.SelectPresetCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(FmlEngProxy_SelectPresetCompleted);
            proxy.GetImageCompleted += new EventHandler<FmlEngineRef.GetImageCompletedEventArgs>(FmlEngProxy_GetImageCompleted);
            proxy.QueueCompleted += new EventHandler<FmlEngineRef.QueueCompletedEventArgs>(FmlEngProxy_QueueCompleted);
            proxy.ExportImageCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(FmlEngProxy_ExportImageCompleted);
            proxy.SetSymbolSizeCompleted += new EventHandler<FmlEngineRef.SetSymbolSizeCompletedEventArgs>(FmlEngProxy_SetSymbolSizeCompleted);

            // With a 10 ms interval, the tick runs on the dispatcher after the current completion
            // handler has returned.
            unlockTimer.Tick += new EventHandler(unlockTimer_Tick); unlockTimer.Interval = TimeSpan.FromMilliseconds(10);

            proxy.GetShotcutsAsync();
            proxy.GetIndentsAsync();
            proxy.SetMathMLAsync(blankMathML);
            MMLTextBox.Text = blankMathML;
            Caret.Focus();
            this._loaded = true;
        }
        #region Coordinates
        /// <summary>
        /// Converts document units to screen units: scale, then subtract the scroll offset. With
        /// zoom 2 and horizontal offset 100, x = 30 becomes 60 - 100 = -40. Width and height are
        /// only scaled.
        /// </summary>
        private void LPtoDP(ref Rect rc)
        {
            rc.X *= scaleInt.X;
            rc.Y *= scaleInt.Y;
            rc.Width *= scaleInt.X;
            rc.Height *= scaleInt.Y;
            rc.X -= ScrollView.HorizontalOffset;
            rc.Y -= ScrollView.VerticalOffset;
        }
        /// <summary>
        /// Exact inverse of LPtoDP: x = -40 becomes (-40 + 100) / 2 = 30. Because these are
        /// doubles, a zoom of 0 yields infinite or NaN values rather than an exception.
        /// </summary>
        private void DPtoLP(ref Rect rc)
        {
            rc.X += ScrollView.HorizontalOffset;
            rc.Y += ScrollView.VerticalOffset;
            rc.X /= scaleInt.X;
            rc.Y /= scaleInt.Y;
            rc.Width /= scaleInt.X;
            rc.Height /= scaleInt.Y;
        }
        /// <summary>
        /// Returns the visible viewport minus the total layout margins, with each dimension clamped
        /// at 0, in screen units at origin 0,0. Callers apply DPtoLP to it to get the visible
        /// document area.
        /// </summary>
        private Rect GetClientRect()
        {
            double width = ScrollView.ViewportWidth - layoutMargins.Width > 0 ? ScrollView.ViewportWidth - layoutMargins.Width : 0;
            double height = ScrollView.ViewportHeight - layoutMargins.Height > 0 ? ScrollView.ViewportHeight - layoutMargins.Height : 0;
            return new Rect(0, 0, width, height);
        }
        #endregion
        #region Locking
        /// <summary>
        /// Returns false when the caller should send its request now, after starting an empty
        /// buffer that marks the lock. Returns true when the caller must not send. Either the code
        /// was appended to the pending buffer, or the document is not loaded yet and the code is
        /// dropped.
        /// </summary>
        private bool LockPresentation(uint code)
        {
            if (!fmlDoc.Root.IsLoaded())
                return true;
            if (lockBuffer != null)
            {
                lockBuffer.Add(code);
                return true;
            }
            lockBuffer = new List<uint>();
            return false;
        }
        /// <summary>
        /// Unlocking is deferred through unlockTimer, so the flush runs after the current reply
        /// handler has returned.
        /// </summary>
        private void UnLockPresentation()
        {
            unlockTimer.Start();
        }
        /// <summary>
        /// Either releases or extends the lock. Say 'a' was sent and 'b' and 'c' were typed
        /// meanwhile: both codes go out in one QueueAsync call, and a fresh empty buffer keeps the
        /// lock. When that reply's unlock tick finds the buffer empty, lockBuffer becomes null and
        /// input flows directly again.
        /// </summary>
        private void unlockTimer_Tick(object sender, EventArgs e)
        {
            unlockTimer.Stop();
            if (lockBuffer != null)
            {
                FmlEngineRef.ArrayOfUnsignedInt codes = null;
                if (lockBuffer.Count != 0)
                {
                    codes = new FmlEngineRef.ArrayOfUnsignedInt();
                    foreach (uint code in lockBuffer)
                        codes.Add(code);
                }
                lockBuffer = (codes != null) ? new List<uint>() : null;
                if (codes != null)
                    proxy.QueueAsync(codes, fmlDoc.Root.SaveSelectionInfo());
            }
        }
        #endregion
        #region Toolbars
        /// <summary>
        /// Each toolbar element becomes a horizontal panel in ExpressionRootGrid, placed at rows 1,
        /// 2 and so on in file order, named "Tlbr" + title and tagged with its id. Each button
        /// carries its id as Tag and routes to MathToolbarButton. Buttons start disabled until
        /// UpdateToolbars enables them once a document is loaded.
        /// </summary>
        private void createToolbars()
        {
            var toolbars = from el in xToolbarInfo.Element("toolbars").Elements("toolbar")
                           select el;
            int row = 1;
            foreach (XElement xTlbr in toolbars)
            {
                StackPanel tlbr = new StackPanel();
                tlbr.Name = "Tlbr" + (string)xTlbr.Attribute("title");
                tlbr.Orientation = Orientation.Horizontal;
                tlbr.MaxHeight = 34;
                tlbr.Background = new SolidColorBrush(Colors.LightGray);
                tlbr.Tag = (string)xTlbr.Attribute("id");
                var buttons = from xBtn in xTlbr.Elements("button")
                              select xBtn;
                foreach (XElement xBtn in buttons)
                {
                    Button btn = new Button();
                    Image img = new Image();
                    img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(xBtn.Element("img").Value, UriKind.Relative));
                    img.Stretch = Stretch.Fill;
                    btn.Content = img;
                    btn.Tag = (string)xBtn.Attribute("id");
                    btn.Width = toolbarButtonHeight; btn.Height = toolbarButtonHeight;
                    btn.IsEnabled = false;
                    btn.Padding = new Thickness(0);
                    btn.Margin = new Thickness(1);
                    btn.Click += new RoutedEventHandler(MathToolbarButton);
                    ToolTipService.SetToolTip(btn, xBtn.Element("tip").Value);
                    tlbr.Children.Add(btn);
                }
                ExpressionRootGrid.Children.Add(tlbr);
                Grid.SetRow(tlbr, row++);
            }
        }
        /// <summary>
        /// Finds a toolbar panel by its Tag string; First throws InvalidOperationException when no
        /// panel matches.
        /// </summary>
        private StackPanel GetToolbar(string id)
        {
            return ExpressionRootGrid.Children.OfType<StackPanel>().First(el => el.Tag.ToString().Equals(id));
        }
        #endregion
        #region ControlEventHandlers
        private void Control_GotFocus(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Only a TextBox losing focus hides the caret and stops its blink; other controls losing
        /// focus leave it alone.
        /// </summary>
        private void Control_LostFocus(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource.GetType().ToString() == "System.Windows.Controls.TextBox")
            {
                Blink.Stop();
                Caret.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Returns focus to the caret after clicks elsewhere so typing keeps reaching
        /// Caret_TextChanged. Any exception from focusing or restarting the blink is ignored.
        /// </summary>
        private void Control_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Caret.Visibility == Visibility.Visible)
            {
                try
                {
                    Caret.Focus();
                    Blink.Stop();
                    Blink.Begin();
                }
                catch (Exception)
                {
                }
            }
        }
        private void TabControl_LostFocus(object sender, RoutedEventArgs e)
        {
        }
        private void Layout_LostFocus(object sender, RoutedEventArgs e)
        {
        }
        private void Caret_LostFocus(object sender, RoutedEventArgs e)
        {
        }
        private void Layout_GotFocus(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Every key is marked handled first, so only the keys reset at the end reach the caret as
        /// text. Accelerators take priority and go to the engine as emulated toolbar commands.
        /// Otherwise the order is clipboard shortcuts, then caret movement, then Backspace and
        /// Delete through the edit lock. Enter and printable keys set Handled back to false, so
        /// their character arrives through Caret_TextChanged.
        /// </summary>
        private void Layout_KeyDown(object sender, KeyEventArgs e)
        {
            if (mathPopup.IsOpen)
                mathPopup.IsOpen = false;
            Blink.Stop();
            e.Handled = true;
            string command = null;
            // A translated key with a null command falls through to nothing: it stays handled and
            // none of the fallbacks run.
            if (accelerators.Translate(e, out command))
            {
                if (command != null)
                {
                    string sel = fmlDoc.Root.SaveSelectionInfo();
                    proxy.EmulateToolBarButtonAsync(command, sel);
                    return;
                }
            }
            else
            {
                // Clipboard shortcuts need the exact modifier, so Ctrl+Shift+V does not paste. The
                // movement keys below test modifier bits instead and pass Shift and Ctrl together.
                if ((e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control) || (e.Key == Key.Insert && Keyboard.Modifiers == ModifierKeys.Shift))
                {
                    Paste();
                    return;
                }
                if ((e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control) || (e.Key == Key.Insert && Keyboard.Modifiers == ModifierKeys.Control))
                {
                    Copy();
                    return;
                }
                if ((e.Key == Key.X && Keyboard.Modifiers == ModifierKeys.Control) || (e.Key == Key.Delete && Keyboard.Modifiers == ModifierKeys.Shift))
                {
                    Cut();
                    return;
                }
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
                bool moved = false;
                if (e.Key == Key.Left)
                    moved = fmlDoc.Root.CaretMoveLeftRight(true, shift, ctrl);
                else if (e.Key == Key.Right)
                    moved = fmlDoc.Root.CaretMoveLeftRight(false, shift, ctrl);
                else if (e.Key == Key.Home)
                    moved = fmlDoc.Root.CaretMoveHomeEnd(true, shift, ctrl);
                else if (e.Key == Key.End)
                    moved = fmlDoc.Root.CaretMoveHomeEnd(false, shift, ctrl);
                else if (e.Key == Key.Up)
                    moved = fmlDoc.Root.CaretMoveUpDown(true, shift);
                else if (e.Key == Key.Down)
                    moved = fmlDoc.Root.CaretMoveUpDown(false, shift);
                else if (e.Key == Key.PageUp)
                {
                    // The visible area, converted to document units, tells the model how far a
                    // page step moves.
                    Rect rc = GetClientRect();
                    DPtoLP(ref rc);
                    moved = fmlDoc.Root.CaretMovePgUpDown(true, shift, rc);
                }
                else if (e.Key == Key.PageDown)
                {
                    Rect rc = GetClientRect();
                    DPtoLP(ref rc);
                    moved = fmlDoc.Root.CaretMovePgUpDown(false, shift, rc);
                }
                else if (e.Key == Key.Back)
                {
                    // While a request is pending, 8 is queued for Backspace and 46 for Delete, to
                    // be replayed later through QueueAsync.
                    if (!LockPresentation(8))
                        proxy.BackspaceAsync(fmlDoc.Root.SaveSelectionInfo());
                }
                else if (e.Key == Key.Delete)
                {
                    if (!LockPresentation(46))
                        proxy.DeleteAsync(fmlDoc.Root.SaveSelectionInfo());
                }
                else if (e.Key == Key.Enter)
                    e.Handled = false;
                else if (e.Key == Key.Tab || e.Key == Key.Space || e.Key == Key.Unknown
                    || (e.Key >= Key.D0 && e.Key <= Key.Z)
                    || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                    || (e.Key >= Key.Multiply && e.Key <= Key.Divide))
                    e.Handled = false;
                // Only a caret change redraws here; edits redraw when the engine reply arrives.
                if (moved)
                    UpdateAll();
            }
        }
        private void Layout_KeyUp(object sender, KeyEventArgs e)
        {
        }
        private void Layout_MouseEnter(object sender, MouseEventArgs e)
        {
        }
        private void Layout_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// A click inside the current selection collapses the caret to the click point and starts
        /// no drag. Any other click places the caret, or extends the selection with Shift alone.
        /// When the model reports a change, isMouseDown starts a drag that Layout_MouseMove
        /// follows.
        /// </summary>
        private void Layout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (mathPopup.IsOpen)
                mathPopup.IsOpen = false;
            Rect rc = GetClientRect();
            DPtoLP(ref rc);
            Point pt = e.GetPosition(Presentation);
            bool shift = Keyboard.Modifiers == ModifierKeys.Shift;
            Presentation.CaptureMouse();
            if (fmlDoc.Root.PtInSelection(rc, pt))
            {
                Expression_Layout.ReleaseMouseCapture();
                fmlDoc.Root.CaretMoveOnClick(false, rc, pt);
                UpdateAll();
                return;
            }
            if (fmlDoc.Root.CaretMoveOnClick(shift, rc, pt))
            {
                isMouseDown = true;
                UpdateAll();
            }
        }
        /// <summary>
        /// While dragging, each move extends the selection to the pointer, redrawing only when the
        /// model changes.
        /// </summary>
        private void Layout_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                Rect rc = GetClientRect();
                DPtoLP(ref rc);
                Point pt = e.GetPosition(Presentation);
                if (fmlDoc.Root.CaretMoveOnClick(true, rc, pt))
                    UpdateAll();
            }
        }
        /// <summary>
        /// Ends any drag. If the caret is enabled, shows it, restarts the blink if it was hidden,
        /// and focuses it.
        /// </summary>
        private void Layout_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Expression_Layout.ReleaseMouseCapture();
            isMouseDown = false;
            if (Caret.IsEnabled)
            {
                if (Caret.Visibility != Visibility.Visible)
                {
                    Caret.Visibility = Visibility.Visible;
                    Blink.Stop(); Blink.Begin();
                }
                Caret.Focus();
            }
        }
        /// <summary>
        /// Losing capture ends the drag, so later moves no longer extend the selection.
        /// </summary>
        private void Layout_LostMouseCapture(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }
        /// <summary>
        /// The caret's text serves only as an input channel. A single character becomes a CharAsync
        /// edit or joins the lock buffer, then the text is cleared. Clearing raises this handler
        /// again with empty text, which does nothing. Longer text triggers Paste, which sends the
        /// clipboard source rather than the caret's text.
        /// </summary>
        private void Caret_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Caret.Text.Length == 1)
            {
                uint ch = Caret.Text[0];
                if (!LockPresentation(ch))
                    proxy.CharAsync(ch, fmlDoc.Root.SaveSelectionInfo());
                Caret.Text = "";
                return;
            }
            if (Caret.Text.Length > 1)
            {
                Paste();
                Caret.Text = "";
            }
        }
        /// <summary>
        /// Resets to a blank document without the SetMathML flag, so no script event fires; the
        /// reply also zeroes the undo and redo counts.
        /// </summary>
        private void Toolbar_New(object sender, RoutedEventArgs e)
        {
            proxy.SetMathMLAsync(blankMathML);
        }
        /// <summary>
        /// Sends the file's whole text as MathML and ignores an empty file. Unless the reply is
        /// empty, it replaces the document.
        /// </summary>
        private void Toolbar_Open(object sender, RoutedEventArgs e)
        {
            if (openDlg.ShowDialog() == true)
            {
                string text;
                using (StreamReader reader = openDlg.File.OpenText())
                    text = reader.ReadToEnd();
                if (text.Length > 0)
                    proxy.SetMathMLAsync(text);
            }
        }
        /// <summary>
        /// Picks the target file first, then fetches the MathML with the SaveMathMLFile flag.
        /// FmlEngProxy_GetMathMLCompleted writes the text to the chosen file and calls
        /// UnLockPresentation to release the lock taken here. The result of LockPresentation is not
        /// checked, so the fetch is always sent.
        /// </summary>
        private void Toolbar_Save(object sender, RoutedEventArgs e)
        {
            try
            {
                saveDlg.Filter = "Text Files (.mml)|*.mml|All Files|*.*";
                saveDlg.FilterIndex = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error configuring SaveFileDialog: " + ex.Message);
            }
            if (saveDlg.ShowDialog() == true)
            {
                try
                {
                    LockPresentation(0);
                    curState |= StateFlag.SaveMathMLFile;
                    proxy.GetMathMLAsync();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error calling service: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// The image is fetched without the GetImage flag, so the reply is written to the chosen
        /// file instead of going to script.
        /// </summary>
        private void Toolbar_ExportImage(object sender, RoutedEventArgs e)
        {
            try
            {
                saveDlg.Filter = "Bitmap (*.bmp)|*.bmp|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|PNG (*.png)|*.png";
                saveDlg.FilterIndex = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error configuring SaveFileDialog: " + ex.Message);
            }
            if (saveDlg.ShowDialog() == true)
            {
                // The extension without its dot names the format, and jpg becomes jpeg for the
                // engine. The resolution follows the zoom, so zoom 1.5 gives 150.
                string imageFormat = Path.GetExtension(saveDlg.SafeFileName).Substring(1);
                if (imageFormat == "jpg")
                    imageFormat = "jpeg";
                proxy.GetImageAsync(imageFormat, (int)(ScaleInt.X * 100), 0);
            }
        }
        private void Toolbar_Cut(object sender, RoutedEventArgs e)
        {
            Cut();
        }
        private void Toolbar_Copy(object sender, RoutedEventArgs e)
        {
            Copy();
        }
        private void Toolbar_Paste(object sender, RoutedEventArgs e)
        {
            Paste();
        }
        /// <summary>
        /// Finds the clicked button's toolbar by Tag and then the button by id in toolbars.xml,
        /// reads its num element, and asks for that item's subset. TlbrPresentation uses set 0 and
        /// TlbrContent set 1; toolbars with other titles send nothing. The reply opens the symbol
        /// popup.
        /// </summary>
        private void MathToolbarButton(object sender, RoutedEventArgs e)
        {
            if (sender.ToString() == "System.Windows.Controls.Button")
            {
                activeTlbrButton = (Button)sender;
                StackPanel activeTlbr = (StackPanel)activeTlbrButton.Parent;
                var stack = from el in xToolbarInfo.Element("toolbars").Elements("toolbar")
                            where ((string)el.Attribute("id")).Equals((string)activeTlbr.Tag)
                            select el;
                if (stack.Count() == 0)
                    return;
                var buttons = from el in stack.Elements("button")
                              where ((string)el.Attribute("id")).Equals((string)activeTlbrButton.Tag)
                              select el;
                // First throws if no button id matches, and the cast throws if the num element is
                // missing.
                int num = (int)buttons.First().Element("num");
                if (activeTlbr.Name == "TlbrPresentation")
                    proxy.GetSubSetItemDescAsync(0, num);
                else if (activeTlbr.Name == "TlbrContent")
                    proxy.GetSubSetItemDescAsync(1, num);
            }
        }
        private void MathToolbarButton_root(object sender, RoutedEventArgs e)
        {
            activeTlbrButton = (Button)sender;
            if (activeTlbrButton.Name == "BtnRoot")
            {
                string sel = fmlDoc.Root.SaveSelectionInfo();
                proxy.EmulateToolBarButtonAsync("@sqrt", sel);
                Caret.Visibility = Visibility.Visible;
                Blink.Stop(); Blink.Begin();
                Caret.Focus();
            }
        }
        /// <summary>
        /// Popup buttons carry the engine item id as Tag. Clicking one closes the popup, applies
        /// that item at the selection, and returns focus to the caret.
        /// </summary>
        private void MathPopupButton(object sender, RoutedEventArgs e)
        {
            mathPopup.IsOpen = false;
            Button btn = (Button)sender;
            string id = (string)btn.Tag;
            string sel = fmlDoc.Root.SaveSelectionInfo();
            proxy.EmulateToolBarButtonAsync(id, sel);
            Caret.Visibility = Visibility.Visible;
            Caret.Focus();
            Blink.Stop(); Blink.Begin();
        }
        /// <summary>
        /// The selected item's Tag is a percentage, so "150" gives 1.5 on both axes. The null check
        /// skips events raised before Scale is assigned.
        /// </summary>
        private void ScaleChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Scale != null)
            {
                ComboBox cb = (ComboBox)sender;
                double scaleX = Convert.ToDouble(((TextBlock)cb.SelectedItem).Tag) / 100;
                double scaleY = Convert.ToDouble(((TextBlock)cb.SelectedItem).Tag) / 100;
                Scale.ScaleX = scaleX;
                Scale.ScaleY = scaleY;
                ScaleInt = new Point(scaleX, scaleY);
                UpdateAll();
            }
        }
        /// <summary>
        /// The selected item's Tag is the preset number sent to the engine; its reply changes
        /// nothing here.
        /// </summary>
        private void EditModeChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            proxy.SelectPresetAsync(Convert.ToInt32(((TextBlock)cb.SelectedItem).Tag));
        }
        /// <summary>
        /// Undo and Redo replies carry both counts, which UpdateAll uses to set the button states.
        /// </summary>
        private void Toolbar_Undo(object sender, RoutedEventArgs e)
        {
            proxy.UndoAsync();
        }
        private void Toolbar_Redo(object sender, RoutedEventArgs e)
        {
            proxy.RedoAsync();
        }
        #endregion
        #region Clipboard
        private void Copy()
        {
            string sel = fmlDoc.Root.SaveSelectionInfo();
            proxy.CopyAsync(sel);
        }
        private void Cut()
        {
            string sel = fmlDoc.Root.SaveSelectionInfo();
            proxy.CutAsync(sel);
        }
        /// <summary>
        /// Chooses the text source by browser name. For the browser named in the check,
        /// window.clipboardData is read through script. Every other browser uses innerBuffer, so
        /// only text copied inside this editor can be pasted there. The text and selection go to
        /// the engine, whose reply reloads the document. Paste does not take the edit lock.
        /// </summary>
        private void Paste()
        {
            string text = "";
            if (HtmlPage.BrowserInformation.Name != "Microsoft Internet Explorer")
            {
                text = innerBuffer;
            }
            else
            {
                ScriptObject clipboard = (ScriptObject)HtmlPage.Window.GetProperty("clipboardData");
                if (clipboard != null)
                {
                    object data = clipboard.Invoke("getData", new object[] { "text" });
                    if (data != null)
                        text = data.ToString();
                }
            }
            string sel = fmlDoc.Root.SaveSelectionInfo();
            proxy.PasteAsync(text, sel);
        }
        #endregion
        #region Update
        /// <summary>
        /// Runs after every model change. The caret and scroll size update first so the scroll
        /// check sees the new caret and extent, then the clip and toolbars. The document is drawn
        /// last, and only once it is loaded.
        /// </summary>
        private void UpdateAll()
        {
            UpdateCaret();
            UpdateScrollSize();
            UpdateScrollPosition();
            UpdateClipRect();
            UpdateToolbars();
            if (fmlDoc.Root != null && fmlDoc.Root.IsLoaded())
                fmlDoc.Root.Draw(Presentation, new Point(0, 0));
        }
        /// <summary>
        /// Places the caret at the model's caret rectangle and restarts the blink; does nothing
        /// before a document is loaded.
        /// </summary>
        private bool UpdateCaret()
        {
            if (fmlDoc.Root == null)
                return false;
            if (!fmlDoc.Root.IsLoaded())
                return false;
            Rect caretRect = fmlDoc.Root.GetCaretRect();
            Caret.Margin = new Thickness(caretRect.Left, caretRect.Top, 0, 0);
            Caret.Height = caretRect.Height;
            Blink.Stop(); Blink.Begin();
            return true;
        }
        /// <summary>
        /// Sets the scrollable Presentation size to the document bounds in screen units, so zoom 2
        /// turns 300 x 100 into 600 x 200. Only width and height are used, so the offset LPtoDP
        /// subtracts from X and Y has no effect. Unlike the other updates, this one runs before
        /// load too.
        /// </summary>
        private bool UpdateScrollSize()
        {
            if (fmlDoc.Root == null)
                return false;
            Rect rc = fmlDoc.Root.AbsPos();
            LPtoDP(ref rc);
            if (Presentation.Width == rc.Width && Presentation.Height == rc.Height)
                return false;
            Presentation.Width = rc.Width;
            Presentation.Height = rc.Height;
            return true;
        }
        /// <summary>
        /// Scrolls just enough to keep the caret's top-left corner inside the visible area, shrunk
        /// by the root's indents. The offset rectangle carries the scroll offsets in Width and
        /// Height, so the conversions scale them without shifting them.
        /// </summary>
        private bool UpdateScrollPosition()
        {
            if (fmlDoc.Root == null)
                return false;
            if (!fmlDoc.Root.IsLoaded())
                return false;
            Rect client = GetClientRect();
            Rect caretRect = fmlDoc.Root.GetCaretRect();
            DPtoLP(ref client);
            client.X += fmlDoc.Root.LeftIndent;
            client.Y += fmlDoc.Root.TopIndent;
            client.Width -= fmlDoc.Root.LeftIndent + fmlDoc.Root.RightIndent;
            client.Height -= fmlDoc.Root.TopIndent + fmlDoc.Root.BottomIndent;
            Rect offset = new Rect(0, 0, ScrollView.HorizontalOffset, ScrollView.VerticalOffset);
            DPtoLP(ref offset);
            double horOffset = offset.Width;
            double verOffset = offset.Height;
            // Worked case with zoom 2, horizontal offset 100 and no indents: the offset becomes 50
            // units and the visible area starts at 50. A caret at 30 gives 50 + (30 - 50) = 30
            // units, which scrolls to 60 pixels. Offsets are clamped so they never go below 0.
            if (caretRect.Left < client.Left)
                horOffset += caretRect.Left - client.Left;
            else if (caretRect.Left > client.Right)
                horOffset += caretRect.Left - client.Right;
            if (caretRect.Top < client.Top)
                verOffset += caretRect.Top - client.Top;
            else if (caretRect.Top > client.Bottom)
                verOffset += caretRect.Top - client.Bottom;
            offset.Width = Math.Max(0, horOffset);
            offset.Height = Math.Max(0, verOffset);
            LPtoDP(ref offset);
            if (offset.Width == ScrollView.HorizontalOffset && offset.Height == ScrollView.VerticalOffset)
                return false;
            ScrollView.ScrollToHorizontalOffset(offset.Width);
            ScrollView.ScrollToVerticalOffset(offset.Height);
            return true;
        }
        /// <summary>
        /// Clips Presentation to the visible area in document units. The clip is reassigned only
        /// when that area has changed, since the layout callbacks below call this often.
        /// </summary>
        private bool UpdateClipRect()
        {
            if (clipRect != null)
            {
                Rect rc = GetClientRect();
                DPtoLP(ref rc);
                if (clipRect.Rect != rc)
                {
                    clipRect.Rect = rc;
                    Presentation.Clip = clipRect;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Enables the controls once a document is loaded. Copy and Cut follow the selection, and
        /// Undo needs undoCount above 1, so a count of 1 leaves it disabled. The casts to Button
        /// hold because createToolbars adds only buttons to the generated toolbars.
        /// </summary>
        private bool UpdateToolbars()
        {
            if (fmlDoc.Root == null)
                return false;
            if (!fmlDoc.Root.IsLoaded())
                return false;
            BtnCopy.IsEnabled = fmlDoc.Root.IsSelection();
            BtnCut.IsEnabled = fmlDoc.Root.IsSelection();
            BtnPaste.IsEnabled = true;
            BtnUndo.IsEnabled = undoCount > 1;
            BtnRedo.IsEnabled = redoCount > 0;
            BtnNew.IsEnabled = true;
            BtnSave.IsEnabled = true;
            BtnOpen.IsEnabled = true;
            BtnScale.IsEnabled = true;
            BtnEditMode.IsEnabled = true;
            BtnExportImg.IsEnabled = true;
            foreach (Button btn in GetToolbar("0").Children)
                btn.IsEnabled = true;
            foreach (Button btn in GetToolbar("1").Children)
                btn.IsEnabled = true;
            return true;
        }
        /// <summary>
        /// Size and layout changes can both alter the viewport, so both refresh the clip.
        /// </summary>
        private void ScrollView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateClipRect();
        }
        private void ScrollView_LayoutUpdated(object sender, EventArgs e)
        {
            UpdateClipRect();
        }
        /// <summary>
        /// Focus landing on the scroll viewer is handed to the caret so typing keeps reaching it.
        /// </summary>
        private void ScrollView_GotFocus(object sender, RoutedEventArgs e)
        {
            Blink.Stop(); Blink.Begin();
            Caret.Focus();
        }
        /// <summary>
        /// Switching to tab 0 sends the text box's MathML back only if it differs from the last
        /// fetched text. Switching to tab 1 fetches the MathML with the EnterMathMLTextTab flag, so
        /// the reply fills the text box. The null check skips events raised before LayoutTab is
        /// assigned.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (LayoutTab == null)
                return;
            switch (LayoutTab.SelectedIndex)
            {
                case 0:
                    if (curMathML != MMLTextBox.Text)
                        proxy.SetMathMLAsync(MMLTextBox.Text);
                    break;
                case 1:
                    curState |= StateFlag.EnterMathMLTextTab;
                    proxy.GetMathMLAsync();
                    break;
            }
        }
        #endregion
        #region FmlEngineEventHandlers
        /// <summary>
        /// An empty result loads nothing and also suppresses the script event. Otherwise the
        /// document is replaced and the undo and redo counts restart at 0. Only a call from
        /// SetMathMLAsync raises SetMathMLCompleted; tab switches, Open and New reload silently.
        /// </summary>
        private void FmlEngProxy_SetMathMLCompleted(object sender, FmlEngineRef.SetMathMLCompletedEventArgs e)
        {
            if (e.Result == "")
            {
                return;
            }
            fmlDoc.LoadXMLDump(e.Result);
            undoCount = 0;
            redoCount = 0;
            UpdateAll();
            if ((curState & StateFlag.SetMathML) != 0)
            {
                curState &= (~StateFlag.SetMathML);
                if (SetMathMLCompleted != null)
                {
                    object[] results = new object[1];
                    results[0] = "";
                    SetMathMLCompleted(this, new SLPAsyncCompletedEventArgs(results, null, false, null));
                }

            }
        }
        /// <summary>
        /// The engine returns the left indent as Result and the other three as extra fields;
        /// UpdateScrollPosition uses all four to shrink the area the caret must stay in.
        /// </summary>
        private void FmlEngProxy_GetIndentsCompleted(object sender, FmlEngineRef.GetIndentsCompletedEventArgs e)
        {
            fmlDoc.Root.LeftIndent = e.Result;
            fmlDoc.Root.RightIndent = e.right;
            fmlDoc.Root.TopIndent = e.top;
            fmlDoc.Root.BottomIndent = e.bottom;
            UpdateAll();
        }
        /// <summary>
        /// Applies the edit: the new layout dump, the restored selection and the undo depth,
        /// followed by a redraw. UnLockPresentation then starts the timer that flushes characters
        /// typed while this request was pending.
        /// </summary>
        private void FmlEngProxy_CharCompleted(object sender, FmlEngineRef.CharCompletedEventArgs e)
        {
            if (e.Result == "")
            {
                return;
            }
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            undoCount = e.undoCount;
            UpdateAll();
            UnLockPresentation();
            Caret.Focus();

        }
        /// <summary>
        /// Same reply handling as a character edit, including the deferred unlock.
        /// </summary>
        private void FmlEngProxy_DeleteCompleted(object sender, FmlEngineRef.DeleteCompletedEventArgs e)
        {
            if (e.Result == "")
            {
                return;
            }
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            undoCount = e.undoCount;
            UpdateAll();
            UnLockPresentation();
            
        }
        /// <summary>
        /// Same reply handling as Delete, with the deferred unlock that may send buffered keys.
        /// </summary>
        private void FmlEngProxy_BackspaceCompleted(object sender, FmlEngineRef.BackspaceCompletedEventArgs e)
        {
            if (e.Result == "")
            {
                return;
            }
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            undoCount = e.undoCount;
            UpdateAll();
            UnLockPresentation();

        }
        /// <summary>
        /// Paste replies update the document and undo depth but leave the edit lock alone.
        /// </summary>
        private void FmlEngProxy_PasteCompleted(object sender, FmlEngineRef.PasteCompletedEventArgs e)
        {
            if (e.Result == "")
            {
                return;
            }
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            undoCount = e.undoCount;
            UpdateAll();
        }
        /// <summary>
        /// Result is the cut text and strDump is the new document. The text goes to innerBuffer, or
        /// to window.clipboardData for the browser matched by name, replacing its content there.
        /// </summary>
        private void FmlEngProxy_CutCompleted(object sender, FmlEngineRef.CutCompletedEventArgs e)
        {
            if (HtmlPage.BrowserInformation.Name != "Microsoft Internet Explorer")
            {
                innerBuffer = e.Result;
            }
            else
            {
                ScriptObject win = (ScriptObject)HtmlPage.Window.GetProperty("clipboardData");
                if (win != null)
                {
                    win.Invoke("clearData", new object[] { });
                    win.Invoke("setData", new object[] { "Text", e.Result });
                }
            }
            fmlDoc.LoadXMLDump(e.strDump);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            undoCount = e.undoCount;
            UpdateAll();
        }
        /// <summary>
        /// Stores the copied text in the same clipboard target as Cut; the document is unchanged,
        /// so nothing is redrawn.
        /// </summary>
        private void FmlEngProxy_CopyCompleted(object sender, FmlEngineRef.CopyCompletedEventArgs e)
        {
            if (HtmlPage.BrowserInformation.Name != "Microsoft Internet Explorer")
            {
                innerBuffer = e.Result;
            }
            else
            {
                ScriptObject win = (ScriptObject)HtmlPage.Window.GetProperty("clipboardData");
                if (win != null)
                {
                    win.Invoke("clearData", new object[] { });
                    win.Invoke("setData", new object[] { "Text", e.Result });
                }
            }
        }

        private void FmlEngProxy_GetSubSetDescCompleted(object sender, FmlEngineRef.GetSubSetDescCompletedEventArgs e)
        {
            
        }
        private void FmlEngProxy_GetSubSetItemDescCompleted(object sender, FmlEngineRef.GetSubSetItemDescCompletedEventArgs e)
        {
            Grid grp = (Grid)mathPopup.Child;
            grp.Children.Clear();
            grp.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            grp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            int cols = 5;
            if (e.cols != -1)
                cols = e.cols;
            GridLength gl = new GridLength(0, GridUnitType.Auto);
            RowDefinition rd = new RowDefinition(); rd.Height = gl; grp.RowDefinitions.Add(rd);
            ColumnDefinition cd = null;
            for (int colsCnt = 0; colsCnt < cols; colsCnt++)
            {
                cd = new ColumnDefinition(); cd.Width = gl; grp.ColumnDefinitions.Add(cd);
            }
           
            int locCol = 0, locRow = 0, imgCnt = 0;
            Button resButton = null;
            Image resImage = null;
            RectangleGeometry clip = null;

            // The subset image comes from the toolbars.xml entry of the button clicked last; if
            // its toolbar is not found, no popup opens.
            StackPanel parentTlb = (StackPanel)activeTlbrButton.Parent;
            var stack = from el in xToolbarInfo.Element("toolbars").Elements("toolbar")
                        where ((string)el.Attribute("id")).Equals((string)parentTlb.Tag)
                        select el;
            if (stack.Count() == 0)
                return;
            var buttons = from el in stack.Elements("button")
                          where ((string)el.Attribute("id")).Equals((string)activeTlbrButton.Tag)
                          select el;
            string subImg = (string)buttons.First().Element("subset").Element("img");

            // Each new row gets an Auto height, like the columns, so the grid sizes to its
            // buttons.
            foreach(string el in e.ids)
                {
                    if (locCol == cols || el == "@b@Empty@")
                    {
                        rd = new RowDefinition(); rd.Height = gl; grp.RowDefinitions.Add(rd); locRow++; locCol = 0;
                    }
                    if (el == "@b@Empty@")
                        continue;
                    // imgCnt counts sprite slots, so the tooltip index and the image slice stay
                    // aligned even for ids the popup skips.
                    if (el.IndexOf("ask") != -1 || el.IndexOf("input") != -1)
                        imgCnt++;
                    else
                    {
                        // Shows slice imgCnt of the sprite: the image shifts left by 128 * imgCnt,
                        // and the clip, in image coordinates, keeps that slice. For imgCnt 3, the
                        // clip spans x 384 to 512, which the -384 margin moves to the button's 0
                        // to 128.
                        clip = new RectangleGeometry();
                        clip.Rect = new Rect(new Point(mathPopupImageHeight*imgCnt, 0), new Size(mathPopupImageHeight, mathPopupImageHeight));
                        resImage = new Image(); resImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(subImg, UriKind.Relative));
                        resImage.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        resImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        resImage.Stretch = Stretch.None;
                        resImage.Margin = new Thickness(-mathPopupImageHeight*imgCnt, 0, 0, 0);
                        resImage.Clip = clip;
                        resButton = new Button(); resButton.Content = resImage;
                        resButton.Tag = el;
                        resButton.Width = mathPopupImageHeight; resButton.Height = mathPopupImageHeight;
                        resButton.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                        resButton.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                        resButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        resButton.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        resButton.Padding = new Thickness(0);
                        resButton.Margin = new Thickness(4);
                        resButton.Click += new RoutedEventHandler(MathPopupButton);
                        ToolTipService.SetToolTip(resButton, e.tips[imgCnt]);
                        grp.Children.Add(resButton); Grid.SetRow(resButton, locRow); Grid.SetColumn(resButton, locCol);
                        locCol++;  imgCnt++;
                    }
                }
                // Scaling the grid by 0.25 shows each 128-pixel button at 32 pixels.
                ScaleTransform st = new ScaleTransform(); st.ScaleX = mathPopupImageScale; st.ScaleY = mathPopupImageScale;
                grp.RenderTransform = st;

                double verOffset = 0;
            
                {

                    // The popup opens below its toolbar: below TlbrStd plus one toolbar height for
                    // TlbrPresentation, or two for TlbrContent. Other toolbar names leave it at 0.
                    if (parentTlb.Name == "TlbrPresentation")
                        verOffset = TlbrStd.ActualHeight + parentTlb.ActualHeight;
                    else if (parentTlb.Name == "TlbrContent")
                        verOffset = TlbrStd.ActualHeight + parentTlb.ActualHeight*2;
                    double horOffset = 0;
                    mathPopup.VerticalOffset = verOffset;
                    // x estimates the popup's width as cols buttons, each the clicked button's
                    // width plus 4.
                    var x = cols * (activeTlbrButton.ActualWidth + 4);
                     {
                        // The horizontal start counts the visible buttons before the clicked one,
                        // allowing 2 pixels of margin for each: width 32 with 10 buttons before
                        // gives 340. A popup that would pass the right edge inside the margins is
                        // moved left. With 5 columns x is 180, so in a 500-wide control 340
                        // becomes 320. A popup wider than the control gets a negative offset.
                        int pos = 0;
                            foreach (UIElement el in parentTlb.Children)
                            {

                                if (el.GetType() == typeof(Button))
                                {
                                    Button button = (Button)el;
                            
                                    if (button.Tag.ToString().Equals((string)activeTlbrButton.Tag))
                                        break;
                                    else if (button.Visibility == System.Windows.Visibility.Visible)
                                        pos++;
                                }
                            }
                            horOffset = (activeTlbrButton.ActualWidth + 2) * pos;
                            if (horOffset + x > this.ActualWidth - Margin.Left - Margin.Right)
                            {
                                horOffset = this.ActualWidth - Margin.Left - Margin.Right - x;
                            }
                            mathPopup.HorizontalOffset = horOffset;
                            mathPopup.IsOpen = true;
                    }
                }
         
        }
        /// <summary>
        /// Emulated toolbar commands, from accelerators and popup items, return a new dump,
        /// selection and undo depth. The caret is then shown and focused so typing continues at the
        /// new position.
        /// </summary>
        private void FmlEngProxy_EmulateToolBarButtonCompleted(object sender, FmlEngineRef.EmulateToolBarButtonCompletedEventArgs e)
        {
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            undoCount = e.undoCount;
            UpdateAll();
            // Show and focus the caret
            Caret.Visibility = Visibility.Visible;
            Blink.Stop(); Blink.Begin();
            Caret.Focus();

        }
        /// <summary>
        /// One reply serves three callers, checked in order. A script fetch updates curMathML and
        /// raises GetMathMLCompleted. Entering the text tab fills and focuses the text box. A save
        /// writes the text as UTF-16 to the file picked in Toolbar_Save and calls
        /// UnLockPresentation. When several flags are set, a reply serves only the first match.
        /// </summary>
        private void FmlEngProxy_GetMathMLCompleted(object sender, FmlEngineRef.GetMathMLCompletedEventArgs e)
        {
            if ((curState & StateFlag.GetMathML) != 0)
            {
                curMathML = e.Result;
                curState &= (~StateFlag.GetMathML);
                if (GetMathMLCompleted != null)
                {
                    object[] results = new object[1];
                    results[0] = curMathML;
                    GetMathMLCompleted(this, new SLPAsyncCompletedEventArgs(results, null, false, null));
                }

            }
            else if ((curState & StateFlag.EnterMathMLTextTab) != 0)
            {
                curState &= (~StateFlag.EnterMathMLTextTab);
                this.curMathML = e.Result;
                MMLTextBox.Text = e.Result;
                MMLTextBox.Focus();
            }
            else if ((curState & StateFlag.SaveMathMLFile) != 0)
            {
                Stream stm = saveDlg.OpenFile();
                using (StreamWriter wr = new StreamWriter(stm, System.Text.Encoding.Unicode))
                    wr.Write(e.Result);
                this.UnLockPresentation();
            }
        }
        /// <summary>
        /// Fills the accelerator table that Layout_KeyDown consults first.
        /// </summary>
        private void FmlEngProxy_GetShotcutsCompleted(object sender, FmlEngineRef.GetShotcutsCompletedEventArgs e)
        {
            accelerators.Load(e.Result);
        }
        /// <summary>
        /// Undo and Redo both take the engine's undo and redo counts, which set the button states.
        /// </summary>
        private void FmlEngProxy_UndoCompleted(object sender, FmlEngineRef.UndoCompletedEventArgs e)
        {
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            undoCount = e.undoCount;
            redoCount = e.redoCount;
            UpdateAll();
        }
        private void FmlEngProxy_RedoCompleted(object sender, FmlEngineRef.RedoCompletedEventArgs e)
        {
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            redoCount = e.redoCount;
            undoCount = e.undoCount;
            UpdateAll();
        }
        private void FmlEngProxy_SelectPresetCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            
        }
        /// <summary>
        /// A null result only shows a message. A script request gets a data URI, such as
        /// data:image/png;base64 followed by the bytes in base64. A toolbar export writes the raw
        /// bytes to the file picked in the save dialog.
        /// </summary>
        private void FmlEngProxy_GetImageCompleted(object sender, FmlEngineRef.GetImageCompletedEventArgs e)
        {
            if (e.Result == null)
            {
                MessageBox.Show("Error while retrieving image: server did not return any valid data");
                return;
            }
 
            if ((curState & StateFlag.GetImage) != 0)
            {
                curState &= (~StateFlag.GetImage);
                if (GetImageCompleted != null)
                {
                    string imgSrc = "data:image/"+e.format+";base64,"; 
                    string d = Convert.ToBase64String(e.Result);
                    
                    object[] results = new object[1];
                    results[0] = imgSrc+d;
                    GetImageCompleted(this, new SLPAsyncCompletedEventArgs(results, null, false, null));
                }
            }
            else
            {
                Stream stm = saveDlg.OpenFile();
                stm.Write(e.Result, 0, e.Result.Length);
                stm.Close();
            }
        }
        /// <summary>
        /// Applies the batched keys' result and unlocks again. The next tick sends anything typed
        /// during this batch or releases the lock.
        /// </summary>
        private void FmlEngProxy_QueueCompleted(object sender, FmlEngineRef.QueueCompletedEventArgs e)
        {
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            undoCount = e.undoCount;
            UpdateAll();
            UnLockPresentation();
        }
        /// <summary>
        /// Raises ExportImageCompleted only when the export came from script; the event carries an
        /// empty string.
        /// </summary>
        private void FmlEngProxy_ExportImageCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if ((curState & StateFlag.ExportImage) != 0)
            {
                curState &= (~StateFlag.ExportImage);
                if (ExportImageCompleted != null)
                {
                    object[] results = new object[1];
                    results[0] = "";
                    ExportImageCompleted(this, new SLPAsyncCompletedEventArgs(results, null, false, null));
                }

            }
        }
        /// <summary>
        /// Reloads the document laid out at the new size and raises SetSymbolSizeCompleted without
        /// a flag check; SetSymbolSizeAsync is the only caller that sends this request.
        /// </summary>
        private void FmlEngProxy_SetSymbolSizeCompleted(object sender, FmlEngineRef.SetSymbolSizeCompletedEventArgs e)
        {
            fmlDoc.LoadXMLDump(e.Result);
            fmlDoc.Root.LoadSelectionInfo(e.sel);
            UpdateAll();

            if (SetSymbolSizeCompleted != null)
            {
                object[] results = new object[1];
                results[0] = "";
                SetSymbolSizeCompleted(this, new SLPAsyncCompletedEventArgs(results, null, false, null));
            }
        }
        #endregion

        /// <summary>
        /// Bit flags in curState, one per kind of pending request. Handlers test these bits to
        /// route a reply, and most clear the bit they consume. All covers the low 32 bits, so it
        /// includes every named flag.
        /// </summary>
        [Flags]
        private enum StateFlag : long
        {
            None = 0,
            GetMathML = 1,
            SetMathML = 2,
            EnterMathMLTextTab = 4,
            LeaveMathMLTextTab = 8,
            SaveMathMLFile = 16,
            ExportImage = 32,
            GetImage = 64,
            All = 4294967295
        }
    }
}
