namespace DallaRio.Formulator.SLPlugin.FmlEngineRef
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FmlEngineSoapClient : System.ServiceModel.ClientBase<FmlEngineSoap>, FmlEngineSoap {
        
        private BeginOperationDelegate onBeginSetMathMLDelegate;
        
        private EndOperationDelegate onEndSetMathMLDelegate;
        
        private System.Threading.SendOrPostCallback onSetMathMLCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetIndentsDelegate;
        
        private EndOperationDelegate onEndGetIndentsDelegate;
        
        private System.Threading.SendOrPostCallback onGetIndentsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSubSetDescDelegate;
        
        private EndOperationDelegate onEndGetSubSetDescDelegate;
        
        private System.Threading.SendOrPostCallback onGetSubSetDescCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSubSetItemDescDelegate;
        
        private EndOperationDelegate onEndGetSubSetItemDescDelegate;
        
        private System.Threading.SendOrPostCallback onGetSubSetItemDescCompletedDelegate;
        
        private BeginOperationDelegate onBeginEmulateToolBarButtonDelegate;
        
        private EndOperationDelegate onEndEmulateToolBarButtonDelegate;
        
        private System.Threading.SendOrPostCallback onEmulateToolBarButtonCompletedDelegate;
        
        private BeginOperationDelegate onBeginCharDelegate;
        
        private EndOperationDelegate onEndCharDelegate;
        
        private System.Threading.SendOrPostCallback onCharCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteDelegate;
        
        private EndOperationDelegate onEndDeleteDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteCompletedDelegate;
        
        private BeginOperationDelegate onBeginBackspaceDelegate;
        
        private EndOperationDelegate onEndBackspaceDelegate;
        
        private System.Threading.SendOrPostCallback onBackspaceCompletedDelegate;
        
        private BeginOperationDelegate onBeginCopyDelegate;
        
        private EndOperationDelegate onEndCopyDelegate;
        
        private System.Threading.SendOrPostCallback onCopyCompletedDelegate;
        
        private BeginOperationDelegate onBeginCutDelegate;
        
        private EndOperationDelegate onEndCutDelegate;
        
        private System.Threading.SendOrPostCallback onCutCompletedDelegate;
        
        private BeginOperationDelegate onBeginPasteDelegate;
        
        private EndOperationDelegate onEndPasteDelegate;
        
        private System.Threading.SendOrPostCallback onPasteCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMathMLDelegate;
        
        private EndOperationDelegate onEndGetMathMLDelegate;
        
        private System.Threading.SendOrPostCallback onGetMathMLCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetShotcutsDelegate;
        
        private EndOperationDelegate onEndGetShotcutsDelegate;
        
        private System.Threading.SendOrPostCallback onGetShotcutsCompletedDelegate;
        
        private BeginOperationDelegate onBeginUndoDelegate;
        
        private EndOperationDelegate onEndUndoDelegate;
        
        private System.Threading.SendOrPostCallback onUndoCompletedDelegate;
        
        private BeginOperationDelegate onBeginRedoDelegate;
        
        private EndOperationDelegate onEndRedoDelegate;
        
        private System.Threading.SendOrPostCallback onRedoCompletedDelegate;
        
        private BeginOperationDelegate onBeginSelectPresetDelegate;
        
        private EndOperationDelegate onEndSelectPresetDelegate;
        
        private System.Threading.SendOrPostCallback onSelectPresetCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetImageDelegate;
        
        private EndOperationDelegate onEndGetImageDelegate;
        
        private System.Threading.SendOrPostCallback onGetImageCompletedDelegate;
        
        private BeginOperationDelegate onBeginQueueDelegate;
        
        private EndOperationDelegate onEndQueueDelegate;
        
        private System.Threading.SendOrPostCallback onQueueCompletedDelegate;
        
        private BeginOperationDelegate onBeginExportImageDelegate;
        
        private EndOperationDelegate onEndExportImageDelegate;
        
        private System.Threading.SendOrPostCallback onExportImageCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetSymbolSizeDelegate;
        
        private EndOperationDelegate onEndSetSymbolSizeDelegate;
        
        private System.Threading.SendOrPostCallback onSetSymbolSizeCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public FmlEngineSoapClient() {
        }
        
        public FmlEngineSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FmlEngineSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FmlEngineSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FmlEngineSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<SetMathMLCompletedEventArgs> SetMathMLCompleted;
        
        public event System.EventHandler<GetIndentsCompletedEventArgs> GetIndentsCompleted;
        
        public event System.EventHandler<GetSubSetDescCompletedEventArgs> GetSubSetDescCompleted;
        
        public event System.EventHandler<GetSubSetItemDescCompletedEventArgs> GetSubSetItemDescCompleted;
        
        public event System.EventHandler<EmulateToolBarButtonCompletedEventArgs> EmulateToolBarButtonCompleted;
        
        public event System.EventHandler<CharCompletedEventArgs> CharCompleted;
        
        public event System.EventHandler<DeleteCompletedEventArgs> DeleteCompleted;
        
        public event System.EventHandler<BackspaceCompletedEventArgs> BackspaceCompleted;
        
        public event System.EventHandler<CopyCompletedEventArgs> CopyCompleted;
        
        public event System.EventHandler<CutCompletedEventArgs> CutCompleted;
        
        public event System.EventHandler<PasteCompletedEventArgs> PasteCompleted;
        
        public event System.EventHandler<GetMathMLCompletedEventArgs> GetMathMLCompleted;
        
        public event System.EventHandler<GetShotcutsCompletedEventArgs> GetShotcutsCompleted;
        
        public event System.EventHandler<UndoCompletedEventArgs> UndoCompleted;
        
        public event System.EventHandler<RedoCompletedEventArgs> RedoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SelectPresetCompleted;
        
        public event System.EventHandler<GetImageCompletedEventArgs> GetImageCompleted;
        
        public event System.EventHandler<QueueCompletedEventArgs> QueueCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ExportImageCompleted;
        
        public event System.EventHandler<SetSymbolSizeCompletedEventArgs> SetSymbolSizeCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginSetMathML(SetMathMLRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetMathML(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetMathML(string strMathML, System.AsyncCallback callback, object asyncState) {
            SetMathMLRequest inValue = new SetMathMLRequest();
            inValue.Body = new SetMathMLRequestBody();
            inValue.Body.strMathML = strMathML;
            return ((FmlEngineSoap)(this)).BeginSetMathML(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetMathMLResponse FmlEngineSoap.EndSetMathML(System.IAsyncResult result) {
            return base.Channel.EndSetMathML(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndSetMathML(System.IAsyncResult result) {
            SetMathMLResponse retVal = ((FmlEngineSoap)(this)).EndSetMathML(result);
            return retVal.Body.SetMathMLResult;
        }
        
        private System.IAsyncResult OnBeginSetMathML(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string strMathML = ((string)(inValues[0]));
            return this.BeginSetMathML(strMathML, callback, asyncState);
        }
        
        private object[] OnEndSetMathML(System.IAsyncResult result) {
            string retVal = this.EndSetMathML(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetMathMLCompleted(object state) {
            if ((this.SetMathMLCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetMathMLCompleted(this, new SetMathMLCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetMathMLAsync(string strMathML) {
            this.SetMathMLAsync(strMathML, null);
        }
        
        public void SetMathMLAsync(string strMathML, object userState) {
            if ((this.onBeginSetMathMLDelegate == null)) {
                this.onBeginSetMathMLDelegate = new BeginOperationDelegate(this.OnBeginSetMathML);
            }
            if ((this.onEndSetMathMLDelegate == null)) {
                this.onEndSetMathMLDelegate = new EndOperationDelegate(this.OnEndSetMathML);
            }
            if ((this.onSetMathMLCompletedDelegate == null)) {
                this.onSetMathMLCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetMathMLCompleted);
            }
            base.InvokeAsync(this.onBeginSetMathMLDelegate, new object[] {
                        strMathML}, this.onEndSetMathMLDelegate, this.onSetMathMLCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginGetIndents(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetIndents(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        double FmlEngineSoap.EndGetIndents(out double top, out double right, out double bottom, System.IAsyncResult result) {
            return base.Channel.EndGetIndents(out top, out right, out bottom, result);
        }
        
        private System.IAsyncResult OnBeginGetIndents(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((FmlEngineSoap)(this)).BeginGetIndents(callback, asyncState);
        }
        
        private object[] OnEndGetIndents(System.IAsyncResult result) {
            double top = base.GetDefaultValueForInitialization<double>();
            double right = base.GetDefaultValueForInitialization<double>();
            double bottom = base.GetDefaultValueForInitialization<double>();
            double retVal = ((FmlEngineSoap)(this)).EndGetIndents(out top, out right, out bottom, result);
            return new object[] {
                    top,
                    right,
                    bottom,
                    retVal};
        }
        
        private void OnGetIndentsCompleted(object state) {
            if ((this.GetIndentsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetIndentsCompleted(this, new GetIndentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetIndentsAsync() {
            this.GetIndentsAsync(null);
        }
        
        public void GetIndentsAsync(object userState) {
            if ((this.onBeginGetIndentsDelegate == null)) {
                this.onBeginGetIndentsDelegate = new BeginOperationDelegate(this.OnBeginGetIndents);
            }
            if ((this.onEndGetIndentsDelegate == null)) {
                this.onEndGetIndentsDelegate = new EndOperationDelegate(this.OnEndGetIndents);
            }
            if ((this.onGetIndentsCompletedDelegate == null)) {
                this.onGetIndentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetIndentsCompleted);
            }
            base.InvokeAsync(this.onBeginGetIndentsDelegate, null, this.onEndGetIndentsDelegate, this.onGetIndentsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginGetSubSetDesc(GetSubSetDescRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSubSetDesc(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetSubSetDesc(int toolbarId, System.AsyncCallback callback, object asyncState) {
            GetSubSetDescRequest inValue = new GetSubSetDescRequest();
            inValue.Body = new GetSubSetDescRequestBody();
            inValue.Body.toolbarId = toolbarId;
            return ((FmlEngineSoap)(this)).BeginGetSubSetDesc(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSubSetDescResponse FmlEngineSoap.EndGetSubSetDesc(System.IAsyncResult result) {
            return base.Channel.EndGetSubSetDesc(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndGetSubSetDesc(System.IAsyncResult result, out ArrayOfString names, out ArrayOfString ids, out byte[] img) {
            GetSubSetDescResponse retVal = ((FmlEngineSoap)(this)).EndGetSubSetDesc(result);
            names = retVal.Body.names;
            ids = retVal.Body.ids;
            img = retVal.Body.img;
            return retVal.Body.title;
        }
        
        private System.IAsyncResult OnBeginGetSubSetDesc(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int toolbarId = ((int)(inValues[0]));
            return this.BeginGetSubSetDesc(toolbarId, callback, asyncState);
        }
        
        private object[] OnEndGetSubSetDesc(System.IAsyncResult result) {
            ArrayOfString names = base.GetDefaultValueForInitialization<ArrayOfString>();
            ArrayOfString ids = base.GetDefaultValueForInitialization<ArrayOfString>();
            byte[] img = base.GetDefaultValueForInitialization<byte[]>();
            string retVal = this.EndGetSubSetDesc(result, out names, out ids, out img);
            return new object[] {
                    names,
                    ids,
                    img,
                    retVal};
        }
        
        private void OnGetSubSetDescCompleted(object state) {
            if ((this.GetSubSetDescCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSubSetDescCompleted(this, new GetSubSetDescCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSubSetDescAsync(int toolbarId) {
            this.GetSubSetDescAsync(toolbarId, null);
        }
        
        public void GetSubSetDescAsync(int toolbarId, object userState) {
            if ((this.onBeginGetSubSetDescDelegate == null)) {
                this.onBeginGetSubSetDescDelegate = new BeginOperationDelegate(this.OnBeginGetSubSetDesc);
            }
            if ((this.onEndGetSubSetDescDelegate == null)) {
                this.onEndGetSubSetDescDelegate = new EndOperationDelegate(this.OnEndGetSubSetDesc);
            }
            if ((this.onGetSubSetDescCompletedDelegate == null)) {
                this.onGetSubSetDescCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSubSetDescCompleted);
            }
            base.InvokeAsync(this.onBeginGetSubSetDescDelegate, new object[] {
                        toolbarId}, this.onEndGetSubSetDescDelegate, this.onGetSubSetDescCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginGetSubSetItemDesc(GetSubSetItemDescRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSubSetItemDesc(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetSubSetItemDesc(int toolbarId, int buttonId, System.AsyncCallback callback, object asyncState) {
            GetSubSetItemDescRequest inValue = new GetSubSetItemDescRequest();
            inValue.Body = new GetSubSetItemDescRequestBody();
            inValue.Body.toolbarId = toolbarId;
            inValue.Body.buttonId = buttonId;
            return ((FmlEngineSoap)(this)).BeginGetSubSetItemDesc(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSubSetItemDescResponse FmlEngineSoap.EndGetSubSetItemDesc(System.IAsyncResult result) {
            return base.Channel.EndGetSubSetItemDesc(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private int EndGetSubSetItemDesc(System.IAsyncResult result, out int cols, out ArrayOfString tips, out ArrayOfString ids) {
            GetSubSetItemDescResponse retVal = ((FmlEngineSoap)(this)).EndGetSubSetItemDesc(result);
            cols = retVal.Body.cols;
            tips = retVal.Body.tips;
            ids = retVal.Body.ids;
            return retVal.Body.rows;
        }
        
        private System.IAsyncResult OnBeginGetSubSetItemDesc(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int toolbarId = ((int)(inValues[0]));
            int buttonId = ((int)(inValues[1]));
            return this.BeginGetSubSetItemDesc(toolbarId, buttonId, callback, asyncState);
        }
        
        private object[] OnEndGetSubSetItemDesc(System.IAsyncResult result) {
            int cols = base.GetDefaultValueForInitialization<int>();
            ArrayOfString tips = base.GetDefaultValueForInitialization<ArrayOfString>();
            ArrayOfString ids = base.GetDefaultValueForInitialization<ArrayOfString>();
            int retVal = this.EndGetSubSetItemDesc(result, out cols, out tips, out ids);
            return new object[] {
                    cols,
                    tips,
                    ids,
                    retVal};
        }
        
        private void OnGetSubSetItemDescCompleted(object state) {
            if ((this.GetSubSetItemDescCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSubSetItemDescCompleted(this, new GetSubSetItemDescCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSubSetItemDescAsync(int toolbarId, int buttonId) {
            this.GetSubSetItemDescAsync(toolbarId, buttonId, null);
        }
        
        public void GetSubSetItemDescAsync(int toolbarId, int buttonId, object userState) {
            if ((this.onBeginGetSubSetItemDescDelegate == null)) {
                this.onBeginGetSubSetItemDescDelegate = new BeginOperationDelegate(this.OnBeginGetSubSetItemDesc);
            }
            if ((this.onEndGetSubSetItemDescDelegate == null)) {
                this.onEndGetSubSetItemDescDelegate = new EndOperationDelegate(this.OnEndGetSubSetItemDesc);
            }
            if ((this.onGetSubSetItemDescCompletedDelegate == null)) {
                this.onGetSubSetItemDescCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSubSetItemDescCompleted);
            }
            base.InvokeAsync(this.onBeginGetSubSetItemDescDelegate, new object[] {
                        toolbarId,
                        buttonId}, this.onEndGetSubSetItemDescDelegate, this.onGetSubSetItemDescCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginEmulateToolBarButton(EmulateToolBarButtonRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEmulateToolBarButton(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginEmulateToolBarButton(string buttonId, string sel, System.AsyncCallback callback, object asyncState) {
            EmulateToolBarButtonRequest inValue = new EmulateToolBarButtonRequest();
            inValue.Body = new EmulateToolBarButtonRequestBody();
            inValue.Body.buttonId = buttonId;
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginEmulateToolBarButton(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EmulateToolBarButtonResponse FmlEngineSoap.EndEmulateToolBarButton(System.IAsyncResult result) {
            return base.Channel.EndEmulateToolBarButton(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndEmulateToolBarButton(System.IAsyncResult result, out string sel, out int undoCount) {
            EmulateToolBarButtonResponse retVal = ((FmlEngineSoap)(this)).EndEmulateToolBarButton(result);
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            return retVal.Body.EmulateToolBarButtonResult;
        }
        
        private System.IAsyncResult OnBeginEmulateToolBarButton(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string buttonId = ((string)(inValues[0]));
            string sel = ((string)(inValues[1]));
            return this.BeginEmulateToolBarButton(buttonId, sel, callback, asyncState);
        }
        
        private object[] OnEndEmulateToolBarButton(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndEmulateToolBarButton(result, out sel, out undoCount);
            return new object[] {
                    sel,
                    undoCount,
                    retVal};
        }
        
        private void OnEmulateToolBarButtonCompleted(object state) {
            if ((this.EmulateToolBarButtonCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EmulateToolBarButtonCompleted(this, new EmulateToolBarButtonCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EmulateToolBarButtonAsync(string buttonId, string sel) {
            this.EmulateToolBarButtonAsync(buttonId, sel, null);
        }
        
        public void EmulateToolBarButtonAsync(string buttonId, string sel, object userState) {
            if ((this.onBeginEmulateToolBarButtonDelegate == null)) {
                this.onBeginEmulateToolBarButtonDelegate = new BeginOperationDelegate(this.OnBeginEmulateToolBarButton);
            }
            if ((this.onEndEmulateToolBarButtonDelegate == null)) {
                this.onEndEmulateToolBarButtonDelegate = new EndOperationDelegate(this.OnEndEmulateToolBarButton);
            }
            if ((this.onEmulateToolBarButtonCompletedDelegate == null)) {
                this.onEmulateToolBarButtonCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEmulateToolBarButtonCompleted);
            }
            base.InvokeAsync(this.onBeginEmulateToolBarButtonDelegate, new object[] {
                        buttonId,
                        sel}, this.onEndEmulateToolBarButtonDelegate, this.onEmulateToolBarButtonCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginChar(CharRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChar(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginChar(uint charCode, string sel, System.AsyncCallback callback, object asyncState) {
            CharRequest inValue = new CharRequest();
            inValue.Body = new CharRequestBody();
            inValue.Body.charCode = charCode;
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginChar(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CharResponse FmlEngineSoap.EndChar(System.IAsyncResult result) {
            return base.Channel.EndChar(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndChar(System.IAsyncResult result, out string sel, out int undoCount) {
            CharResponse retVal = ((FmlEngineSoap)(this)).EndChar(result);
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            return retVal.Body.CharResult;
        }
        
        private System.IAsyncResult OnBeginChar(object[] inValues, System.AsyncCallback callback, object asyncState) {
            uint charCode = ((uint)(inValues[0]));
            string sel = ((string)(inValues[1]));
            return this.BeginChar(charCode, sel, callback, asyncState);
        }
        
        private object[] OnEndChar(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndChar(result, out sel, out undoCount);
            return new object[] {
                    sel,
                    undoCount,
                    retVal};
        }
        
        private void OnCharCompleted(object state) {
            if ((this.CharCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CharCompleted(this, new CharCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CharAsync(uint charCode, string sel) {
            this.CharAsync(charCode, sel, null);
        }
        
        public void CharAsync(uint charCode, string sel, object userState) {
            if ((this.onBeginCharDelegate == null)) {
                this.onBeginCharDelegate = new BeginOperationDelegate(this.OnBeginChar);
            }
            if ((this.onEndCharDelegate == null)) {
                this.onEndCharDelegate = new EndOperationDelegate(this.OnEndChar);
            }
            if ((this.onCharCompletedDelegate == null)) {
                this.onCharCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCharCompleted);
            }
            base.InvokeAsync(this.onBeginCharDelegate, new object[] {
                        charCode,
                        sel}, this.onEndCharDelegate, this.onCharCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginDelete(DeleteRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDelete(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginDelete(string sel, System.AsyncCallback callback, object asyncState) {
            DeleteRequest inValue = new DeleteRequest();
            inValue.Body = new DeleteRequestBody();
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginDelete(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteResponse FmlEngineSoap.EndDelete(System.IAsyncResult result) {
            return base.Channel.EndDelete(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndDelete(System.IAsyncResult result, out string sel, out int undoCount) {
            DeleteResponse retVal = ((FmlEngineSoap)(this)).EndDelete(result);
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            return retVal.Body.DeleteResult;
        }
        
        private System.IAsyncResult OnBeginDelete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sel = ((string)(inValues[0]));
            return this.BeginDelete(sel, callback, asyncState);
        }
        
        private object[] OnEndDelete(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndDelete(result, out sel, out undoCount);
            return new object[] {
                    sel,
                    undoCount,
                    retVal};
        }
        
        private void OnDeleteCompleted(object state) {
            if ((this.DeleteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteCompleted(this, new DeleteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteAsync(string sel) {
            this.DeleteAsync(sel, null);
        }
        
        public void DeleteAsync(string sel, object userState) {
            if ((this.onBeginDeleteDelegate == null)) {
                this.onBeginDeleteDelegate = new BeginOperationDelegate(this.OnBeginDelete);
            }
            if ((this.onEndDeleteDelegate == null)) {
                this.onEndDeleteDelegate = new EndOperationDelegate(this.OnEndDelete);
            }
            if ((this.onDeleteCompletedDelegate == null)) {
                this.onDeleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteDelegate, new object[] {
                        sel}, this.onEndDeleteDelegate, this.onDeleteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginBackspace(BackspaceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBackspace(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginBackspace(string sel, System.AsyncCallback callback, object asyncState) {
            BackspaceRequest inValue = new BackspaceRequest();
            inValue.Body = new BackspaceRequestBody();
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginBackspace(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BackspaceResponse FmlEngineSoap.EndBackspace(System.IAsyncResult result) {
            return base.Channel.EndBackspace(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndBackspace(System.IAsyncResult result, out string sel, out int undoCount) {
            BackspaceResponse retVal = ((FmlEngineSoap)(this)).EndBackspace(result);
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            return retVal.Body.BackspaceResult;
        }
        
        private System.IAsyncResult OnBeginBackspace(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sel = ((string)(inValues[0]));
            return this.BeginBackspace(sel, callback, asyncState);
        }
        
        private object[] OnEndBackspace(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndBackspace(result, out sel, out undoCount);
            return new object[] {
                    sel,
                    undoCount,
                    retVal};
        }
        
        private void OnBackspaceCompleted(object state) {
            if ((this.BackspaceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BackspaceCompleted(this, new BackspaceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BackspaceAsync(string sel) {
            this.BackspaceAsync(sel, null);
        }
        
        public void BackspaceAsync(string sel, object userState) {
            if ((this.onBeginBackspaceDelegate == null)) {
                this.onBeginBackspaceDelegate = new BeginOperationDelegate(this.OnBeginBackspace);
            }
            if ((this.onEndBackspaceDelegate == null)) {
                this.onEndBackspaceDelegate = new EndOperationDelegate(this.OnEndBackspace);
            }
            if ((this.onBackspaceCompletedDelegate == null)) {
                this.onBackspaceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBackspaceCompleted);
            }
            base.InvokeAsync(this.onBeginBackspaceDelegate, new object[] {
                        sel}, this.onEndBackspaceDelegate, this.onBackspaceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginCopy(CopyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCopy(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginCopy(string sel, System.AsyncCallback callback, object asyncState) {
            CopyRequest inValue = new CopyRequest();
            inValue.Body = new CopyRequestBody();
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginCopy(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CopyResponse FmlEngineSoap.EndCopy(System.IAsyncResult result) {
            return base.Channel.EndCopy(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndCopy(System.IAsyncResult result, out string sel) {
            CopyResponse retVal = ((FmlEngineSoap)(this)).EndCopy(result);
            sel = retVal.Body.sel;
            return retVal.Body.CopyResult;
        }
        
        private System.IAsyncResult OnBeginCopy(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sel = ((string)(inValues[0]));
            return this.BeginCopy(sel, callback, asyncState);
        }
        
        private object[] OnEndCopy(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            string retVal = this.EndCopy(result, out sel);
            return new object[] {
                    sel,
                    retVal};
        }
        
        private void OnCopyCompleted(object state) {
            if ((this.CopyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CopyCompleted(this, new CopyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CopyAsync(string sel) {
            this.CopyAsync(sel, null);
        }
        
        public void CopyAsync(string sel, object userState) {
            if ((this.onBeginCopyDelegate == null)) {
                this.onBeginCopyDelegate = new BeginOperationDelegate(this.OnBeginCopy);
            }
            if ((this.onEndCopyDelegate == null)) {
                this.onEndCopyDelegate = new EndOperationDelegate(this.OnEndCopy);
            }
            if ((this.onCopyCompletedDelegate == null)) {
                this.onCopyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCopyCompleted);
            }
            base.InvokeAsync(this.onBeginCopyDelegate, new object[] {
                        sel}, this.onEndCopyDelegate, this.onCopyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginCut(CutRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCut(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginCut(string sel, System.AsyncCallback callback, object asyncState) {
            CutRequest inValue = new CutRequest();
            inValue.Body = new CutRequestBody();
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginCut(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CutResponse FmlEngineSoap.EndCut(System.IAsyncResult result) {
            return base.Channel.EndCut(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndCut(System.IAsyncResult result, out string strDump, out string sel, out int undoCount) {
            CutResponse retVal = ((FmlEngineSoap)(this)).EndCut(result);
            strDump = retVal.Body.strDump;
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            return retVal.Body.CutResult;
        }
        
        private System.IAsyncResult OnBeginCut(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sel = ((string)(inValues[0]));
            return this.BeginCut(sel, callback, asyncState);
        }
        
        private object[] OnEndCut(System.IAsyncResult result) {
            string strDump = base.GetDefaultValueForInitialization<string>();
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndCut(result, out strDump, out sel, out undoCount);
            return new object[] {
                    strDump,
                    sel,
                    undoCount,
                    retVal};
        }
        
        private void OnCutCompleted(object state) {
            if ((this.CutCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CutCompleted(this, new CutCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CutAsync(string sel) {
            this.CutAsync(sel, null);
        }
        
        public void CutAsync(string sel, object userState) {
            if ((this.onBeginCutDelegate == null)) {
                this.onBeginCutDelegate = new BeginOperationDelegate(this.OnBeginCut);
            }
            if ((this.onEndCutDelegate == null)) {
                this.onEndCutDelegate = new EndOperationDelegate(this.OnEndCut);
            }
            if ((this.onCutCompletedDelegate == null)) {
                this.onCutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCutCompleted);
            }
            base.InvokeAsync(this.onBeginCutDelegate, new object[] {
                        sel}, this.onEndCutDelegate, this.onCutCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginPaste(PasteRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPaste(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginPaste(string strText, string sel, System.AsyncCallback callback, object asyncState) {
            PasteRequest inValue = new PasteRequest();
            inValue.Body = new PasteRequestBody();
            inValue.Body.strText = strText;
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginPaste(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PasteResponse FmlEngineSoap.EndPaste(System.IAsyncResult result) {
            return base.Channel.EndPaste(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndPaste(System.IAsyncResult result, out string sel, out int undoCount) {
            PasteResponse retVal = ((FmlEngineSoap)(this)).EndPaste(result);
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            return retVal.Body.PasteResult;
        }
        
        private System.IAsyncResult OnBeginPaste(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string strText = ((string)(inValues[0]));
            string sel = ((string)(inValues[1]));
            return this.BeginPaste(strText, sel, callback, asyncState);
        }
        
        private object[] OnEndPaste(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndPaste(result, out sel, out undoCount);
            return new object[] {
                    sel,
                    undoCount,
                    retVal};
        }
        
        private void OnPasteCompleted(object state) {
            if ((this.PasteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PasteCompleted(this, new PasteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PasteAsync(string strText, string sel) {
            this.PasteAsync(strText, sel, null);
        }
        
        public void PasteAsync(string strText, string sel, object userState) {
            if ((this.onBeginPasteDelegate == null)) {
                this.onBeginPasteDelegate = new BeginOperationDelegate(this.OnBeginPaste);
            }
            if ((this.onEndPasteDelegate == null)) {
                this.onEndPasteDelegate = new EndOperationDelegate(this.OnEndPaste);
            }
            if ((this.onPasteCompletedDelegate == null)) {
                this.onPasteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPasteCompleted);
            }
            base.InvokeAsync(this.onBeginPasteDelegate, new object[] {
                        strText,
                        sel}, this.onEndPasteDelegate, this.onPasteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginGetMathML(GetMathMLRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMathML(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetMathML(System.AsyncCallback callback, object asyncState) {
            GetMathMLRequest inValue = new GetMathMLRequest();
            inValue.Body = new GetMathMLRequestBody();
            return ((FmlEngineSoap)(this)).BeginGetMathML(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMathMLResponse FmlEngineSoap.EndGetMathML(System.IAsyncResult result) {
            return base.Channel.EndGetMathML(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndGetMathML(System.IAsyncResult result) {
            GetMathMLResponse retVal = ((FmlEngineSoap)(this)).EndGetMathML(result);
            return retVal.Body.GetMathMLResult;
        }
        
        private System.IAsyncResult OnBeginGetMathML(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetMathML(callback, asyncState);
        }
        
        private object[] OnEndGetMathML(System.IAsyncResult result) {
            string retVal = this.EndGetMathML(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMathMLCompleted(object state) {
            if ((this.GetMathMLCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMathMLCompleted(this, new GetMathMLCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMathMLAsync() {
            this.GetMathMLAsync(null);
        }
        
        public void GetMathMLAsync(object userState) {
            if ((this.onBeginGetMathMLDelegate == null)) {
                this.onBeginGetMathMLDelegate = new BeginOperationDelegate(this.OnBeginGetMathML);
            }
            if ((this.onEndGetMathMLDelegate == null)) {
                this.onEndGetMathMLDelegate = new EndOperationDelegate(this.OnEndGetMathML);
            }
            if ((this.onGetMathMLCompletedDelegate == null)) {
                this.onGetMathMLCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMathMLCompleted);
            }
            base.InvokeAsync(this.onBeginGetMathMLDelegate, null, this.onEndGetMathMLDelegate, this.onGetMathMLCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginGetShotcuts(GetShotcutsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetShotcuts(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetShotcuts(System.AsyncCallback callback, object asyncState) {
            GetShotcutsRequest inValue = new GetShotcutsRequest();
            inValue.Body = new GetShotcutsRequestBody();
            return ((FmlEngineSoap)(this)).BeginGetShotcuts(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShotcutsResponse FmlEngineSoap.EndGetShotcuts(System.IAsyncResult result) {
            return base.Channel.EndGetShotcuts(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndGetShotcuts(System.IAsyncResult result) {
            GetShotcutsResponse retVal = ((FmlEngineSoap)(this)).EndGetShotcuts(result);
            return retVal.Body.GetShotcutsResult;
        }
        
        private System.IAsyncResult OnBeginGetShotcuts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetShotcuts(callback, asyncState);
        }
        
        private object[] OnEndGetShotcuts(System.IAsyncResult result) {
            string retVal = this.EndGetShotcuts(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetShotcutsCompleted(object state) {
            if ((this.GetShotcutsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetShotcutsCompleted(this, new GetShotcutsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetShotcutsAsync() {
            this.GetShotcutsAsync(null);
        }
        
        public void GetShotcutsAsync(object userState) {
            if ((this.onBeginGetShotcutsDelegate == null)) {
                this.onBeginGetShotcutsDelegate = new BeginOperationDelegate(this.OnBeginGetShotcuts);
            }
            if ((this.onEndGetShotcutsDelegate == null)) {
                this.onEndGetShotcutsDelegate = new EndOperationDelegate(this.OnEndGetShotcuts);
            }
            if ((this.onGetShotcutsCompletedDelegate == null)) {
                this.onGetShotcutsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetShotcutsCompleted);
            }
            base.InvokeAsync(this.onBeginGetShotcutsDelegate, null, this.onEndGetShotcutsDelegate, this.onGetShotcutsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginUndo(UndoRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUndo(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginUndo(System.AsyncCallback callback, object asyncState) {
            UndoRequest inValue = new UndoRequest();
            inValue.Body = new UndoRequestBody();
            return ((FmlEngineSoap)(this)).BeginUndo(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UndoResponse FmlEngineSoap.EndUndo(System.IAsyncResult result) {
            return base.Channel.EndUndo(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndUndo(System.IAsyncResult result, out string sel, out int undoCount, out int redoCount) {
            UndoResponse retVal = ((FmlEngineSoap)(this)).EndUndo(result);
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            redoCount = retVal.Body.redoCount;
            return retVal.Body.UndoResult;
        }
        
        private System.IAsyncResult OnBeginUndo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginUndo(callback, asyncState);
        }
        
        private object[] OnEndUndo(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            int redoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndUndo(result, out sel, out undoCount, out redoCount);
            return new object[] {
                    sel,
                    undoCount,
                    redoCount,
                    retVal};
        }
        
        private void OnUndoCompleted(object state) {
            if ((this.UndoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UndoCompleted(this, new UndoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UndoAsync() {
            this.UndoAsync(null);
        }
        
        public void UndoAsync(object userState) {
            if ((this.onBeginUndoDelegate == null)) {
                this.onBeginUndoDelegate = new BeginOperationDelegate(this.OnBeginUndo);
            }
            if ((this.onEndUndoDelegate == null)) {
                this.onEndUndoDelegate = new EndOperationDelegate(this.OnEndUndo);
            }
            if ((this.onUndoCompletedDelegate == null)) {
                this.onUndoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUndoCompleted);
            }
            base.InvokeAsync(this.onBeginUndoDelegate, null, this.onEndUndoDelegate, this.onUndoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginRedo(RedoRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRedo(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginRedo(System.AsyncCallback callback, object asyncState) {
            RedoRequest inValue = new RedoRequest();
            inValue.Body = new RedoRequestBody();
            return ((FmlEngineSoap)(this)).BeginRedo(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RedoResponse FmlEngineSoap.EndRedo(System.IAsyncResult result) {
            return base.Channel.EndRedo(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndRedo(System.IAsyncResult result, out string sel, out int undoCount, out int redoCount) {
            RedoResponse retVal = ((FmlEngineSoap)(this)).EndRedo(result);
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            redoCount = retVal.Body.redoCount;
            return retVal.Body.RedoResult;
        }
        
        private System.IAsyncResult OnBeginRedo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginRedo(callback, asyncState);
        }
        
        private object[] OnEndRedo(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            int redoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndRedo(result, out sel, out undoCount, out redoCount);
            return new object[] {
                    sel,
                    undoCount,
                    redoCount,
                    retVal};
        }
        
        private void OnRedoCompleted(object state) {
            if ((this.RedoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RedoCompleted(this, new RedoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RedoAsync() {
            this.RedoAsync(null);
        }
        
        public void RedoAsync(object userState) {
            if ((this.onBeginRedoDelegate == null)) {
                this.onBeginRedoDelegate = new BeginOperationDelegate(this.OnBeginRedo);
            }
            if ((this.onEndRedoDelegate == null)) {
                this.onEndRedoDelegate = new EndOperationDelegate(this.OnEndRedo);
            }
            if ((this.onRedoCompletedDelegate == null)) {
                this.onRedoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRedoCompleted);
            }
            base.InvokeAsync(this.onBeginRedoDelegate, null, this.onEndRedoDelegate, this.onRedoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginSelectPreset(int preset, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSelectPreset(preset, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void FmlEngineSoap.EndSelectPreset(System.IAsyncResult result) {
            base.Channel.EndSelectPreset(result);
        }
        
        private System.IAsyncResult OnBeginSelectPreset(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int preset = ((int)(inValues[0]));
            return ((FmlEngineSoap)(this)).BeginSelectPreset(preset, callback, asyncState);
        }
        
        private object[] OnEndSelectPreset(System.IAsyncResult result) {
            ((FmlEngineSoap)(this)).EndSelectPreset(result);
            return null;
        }
        
        private void OnSelectPresetCompleted(object state) {
            if ((this.SelectPresetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SelectPresetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SelectPresetAsync(int preset) {
            this.SelectPresetAsync(preset, null);
        }
        
        public void SelectPresetAsync(int preset, object userState) {
            if ((this.onBeginSelectPresetDelegate == null)) {
                this.onBeginSelectPresetDelegate = new BeginOperationDelegate(this.OnBeginSelectPreset);
            }
            if ((this.onEndSelectPresetDelegate == null)) {
                this.onEndSelectPresetDelegate = new EndOperationDelegate(this.OnEndSelectPreset);
            }
            if ((this.onSelectPresetCompletedDelegate == null)) {
                this.onSelectPresetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSelectPresetCompleted);
            }
            base.InvokeAsync(this.onBeginSelectPresetDelegate, new object[] {
                        preset}, this.onEndSelectPresetDelegate, this.onSelectPresetCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginGetImage(GetImageRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetImage(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetImage(string format, int dpi, double indents, System.AsyncCallback callback, object asyncState) {
            GetImageRequest inValue = new GetImageRequest();
            inValue.Body = new GetImageRequestBody();
            inValue.Body.format = format;
            inValue.Body.dpi = dpi;
            inValue.Body.indents = indents;
            return ((FmlEngineSoap)(this)).BeginGetImage(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetImageResponse FmlEngineSoap.EndGetImage(System.IAsyncResult result) {
            return base.Channel.EndGetImage(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndGetImage(System.IAsyncResult result, out string format) {
            GetImageResponse retVal = ((FmlEngineSoap)(this)).EndGetImage(result);
            format = retVal.Body.format;
            return retVal.Body.GetImageResult;
        }
        
        private System.IAsyncResult OnBeginGetImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string format = ((string)(inValues[0]));
            int dpi = ((int)(inValues[1]));
            double indents = ((double)(inValues[2]));
            return this.BeginGetImage(format, dpi, indents, callback, asyncState);
        }
        
        private object[] OnEndGetImage(System.IAsyncResult result) {
            string format = base.GetDefaultValueForInitialization<string>();
            byte[] retVal = this.EndGetImage(result, out format);
            return new object[] {
                    format,
                    retVal};
        }
        
        private void OnGetImageCompleted(object state) {
            if ((this.GetImageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetImageCompleted(this, new GetImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetImageAsync(string format, int dpi, double indents) {
            this.GetImageAsync(format, dpi, indents, null);
        }
        
        public void GetImageAsync(string format, int dpi, double indents, object userState) {
            if ((this.onBeginGetImageDelegate == null)) {
                this.onBeginGetImageDelegate = new BeginOperationDelegate(this.OnBeginGetImage);
            }
            if ((this.onEndGetImageDelegate == null)) {
                this.onEndGetImageDelegate = new EndOperationDelegate(this.OnEndGetImage);
            }
            if ((this.onGetImageCompletedDelegate == null)) {
                this.onGetImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetImageCompleted);
            }
            base.InvokeAsync(this.onBeginGetImageDelegate, new object[] {
                        format,
                        dpi,
                        indents}, this.onEndGetImageDelegate, this.onGetImageCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginQueue(QueueRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueue(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginQueue(ArrayOfUnsignedInt eQueue, string sel, System.AsyncCallback callback, object asyncState) {
            QueueRequest inValue = new QueueRequest();
            inValue.Body = new QueueRequestBody();
            inValue.Body.eQueue = eQueue;
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginQueue(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QueueResponse FmlEngineSoap.EndQueue(System.IAsyncResult result) {
            return base.Channel.EndQueue(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndQueue(System.IAsyncResult result, out string sel, out int undoCount) {
            QueueResponse retVal = ((FmlEngineSoap)(this)).EndQueue(result);
            sel = retVal.Body.sel;
            undoCount = retVal.Body.undoCount;
            return retVal.Body.QueueResult;
        }
        
        private System.IAsyncResult OnBeginQueue(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ArrayOfUnsignedInt eQueue = ((ArrayOfUnsignedInt)(inValues[0]));
            string sel = ((string)(inValues[1]));
            return this.BeginQueue(eQueue, sel, callback, asyncState);
        }
        
        private object[] OnEndQueue(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            int undoCount = base.GetDefaultValueForInitialization<int>();
            string retVal = this.EndQueue(result, out sel, out undoCount);
            return new object[] {
                    sel,
                    undoCount,
                    retVal};
        }
        
        private void OnQueueCompleted(object state) {
            if ((this.QueueCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.QueueCompleted(this, new QueueCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueueAsync(ArrayOfUnsignedInt eQueue, string sel) {
            this.QueueAsync(eQueue, sel, null);
        }
        
        public void QueueAsync(ArrayOfUnsignedInt eQueue, string sel, object userState) {
            if ((this.onBeginQueueDelegate == null)) {
                this.onBeginQueueDelegate = new BeginOperationDelegate(this.OnBeginQueue);
            }
            if ((this.onEndQueueDelegate == null)) {
                this.onEndQueueDelegate = new EndOperationDelegate(this.OnEndQueue);
            }
            if ((this.onQueueCompletedDelegate == null)) {
                this.onQueueCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueueCompleted);
            }
            base.InvokeAsync(this.onBeginQueueDelegate, new object[] {
                        eQueue,
                        sel}, this.onEndQueueDelegate, this.onQueueCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginExportImage(ExportImageRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportImage(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginExportImage(string pathOnServer, int dpi, double indents, System.AsyncCallback callback, object asyncState) {
            ExportImageRequest inValue = new ExportImageRequest();
            inValue.Body = new ExportImageRequestBody();
            inValue.Body.pathOnServer = pathOnServer;
            inValue.Body.dpi = dpi;
            inValue.Body.indents = indents;
            return ((FmlEngineSoap)(this)).BeginExportImage(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExportImageResponse FmlEngineSoap.EndExportImage(System.IAsyncResult result) {
            return base.Channel.EndExportImage(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndExportImage(System.IAsyncResult result) {
            ((FmlEngineSoap)(this)).EndExportImage(result);
        }
        
        private System.IAsyncResult OnBeginExportImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string pathOnServer = ((string)(inValues[0]));
            int dpi = ((int)(inValues[1]));
            double indents = ((double)(inValues[2]));
            return this.BeginExportImage(pathOnServer, dpi, indents, callback, asyncState);
        }
        
        private object[] OnEndExportImage(System.IAsyncResult result) {
            this.EndExportImage(result);
            return null;
        }
        
        private void OnExportImageCompleted(object state) {
            if ((this.ExportImageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportImageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportImageAsync(string pathOnServer, int dpi, double indents) {
            this.ExportImageAsync(pathOnServer, dpi, indents, null);
        }
        
        public void ExportImageAsync(string pathOnServer, int dpi, double indents, object userState) {
            if ((this.onBeginExportImageDelegate == null)) {
                this.onBeginExportImageDelegate = new BeginOperationDelegate(this.OnBeginExportImage);
            }
            if ((this.onEndExportImageDelegate == null)) {
                this.onEndExportImageDelegate = new EndOperationDelegate(this.OnEndExportImage);
            }
            if ((this.onExportImageCompletedDelegate == null)) {
                this.onExportImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportImageCompleted);
            }
            base.InvokeAsync(this.onBeginExportImageDelegate, new object[] {
                        pathOnServer,
                        dpi,
                        indents}, this.onEndExportImageDelegate, this.onExportImageCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult FmlEngineSoap.BeginSetSymbolSize(SetSymbolSizeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSymbolSize(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetSymbolSize(int symbolType, double size, string sel, System.AsyncCallback callback, object asyncState) {
            SetSymbolSizeRequest inValue = new SetSymbolSizeRequest();
            inValue.Body = new SetSymbolSizeRequestBody();
            inValue.Body.symbolType = symbolType;
            inValue.Body.size = size;
            inValue.Body.sel = sel;
            return ((FmlEngineSoap)(this)).BeginSetSymbolSize(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetSymbolSizeResponse FmlEngineSoap.EndSetSymbolSize(System.IAsyncResult result) {
            return base.Channel.EndSetSymbolSize(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndSetSymbolSize(System.IAsyncResult result, out string sel) {
            SetSymbolSizeResponse retVal = ((FmlEngineSoap)(this)).EndSetSymbolSize(result);
            sel = retVal.Body.sel;
            return retVal.Body.SetSymbolSizeResult;
        }
        
        private System.IAsyncResult OnBeginSetSymbolSize(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int symbolType = ((int)(inValues[0]));
            double size = ((double)(inValues[1]));
            string sel = ((string)(inValues[2]));
            return this.BeginSetSymbolSize(symbolType, size, sel, callback, asyncState);
        }
        
        private object[] OnEndSetSymbolSize(System.IAsyncResult result) {
            string sel = base.GetDefaultValueForInitialization<string>();
            string retVal = this.EndSetSymbolSize(result, out sel);
            return new object[] {
                    sel,
                    retVal};
        }
        
        private void OnSetSymbolSizeCompleted(object state) {
            if ((this.SetSymbolSizeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetSymbolSizeCompleted(this, new SetSymbolSizeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetSymbolSizeAsync(int symbolType, double size, string sel) {
            this.SetSymbolSizeAsync(symbolType, size, sel, null);
        }
        
        public void SetSymbolSizeAsync(int symbolType, double size, string sel, object userState) {
            if ((this.onBeginSetSymbolSizeDelegate == null)) {
                this.onBeginSetSymbolSizeDelegate = new BeginOperationDelegate(this.OnBeginSetSymbolSize);
            }
            if ((this.onEndSetSymbolSizeDelegate == null)) {
                this.onEndSetSymbolSizeDelegate = new EndOperationDelegate(this.OnEndSetSymbolSize);
            }
            if ((this.onSetSymbolSizeCompletedDelegate == null)) {
                this.onSetSymbolSizeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSymbolSizeCompleted);
            }
            base.InvokeAsync(this.onBeginSetSymbolSizeDelegate, new object[] {
                        symbolType,
                        size,
                        sel}, this.onEndSetSymbolSizeDelegate, this.onSetSymbolSizeCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override FmlEngineSoap CreateChannel() {
            return new FmlEngineSoapClientChannel(this);
        }
        
        private class FmlEngineSoapClientChannel : ChannelBase<FmlEngineSoap>, FmlEngineSoap {
            
            public FmlEngineSoapClientChannel(System.ServiceModel.ClientBase<FmlEngineSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginSetMathML(SetMathMLRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SetMathML", _args, callback, asyncState);
                return _result;
            }
            
            public SetMathMLResponse EndSetMathML(System.IAsyncResult result) {
                object[] _args = new object[0];
                SetMathMLResponse _result = ((SetMathMLResponse)(base.EndInvoke("SetMathML", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetIndents(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetIndents", _args, callback, asyncState);
                return _result;
            }
            
            public double EndGetIndents(out double top, out double right, out double bottom, System.IAsyncResult result) {
                object[] _args = new object[3];
                double _result = ((double)(base.EndInvoke("GetIndents", _args, result)));
                top = ((double)(_args[0]));
                right = ((double)(_args[1]));
                bottom = ((double)(_args[2]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSubSetDesc(GetSubSetDescRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetSubSetDesc", _args, callback, asyncState);
                return _result;
            }
            
            public GetSubSetDescResponse EndGetSubSetDesc(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetSubSetDescResponse _result = ((GetSubSetDescResponse)(base.EndInvoke("GetSubSetDesc", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSubSetItemDesc(GetSubSetItemDescRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetSubSetItemDesc", _args, callback, asyncState);
                return _result;
            }
            
            public GetSubSetItemDescResponse EndGetSubSetItemDesc(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetSubSetItemDescResponse _result = ((GetSubSetItemDescResponse)(base.EndInvoke("GetSubSetItemDesc", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginEmulateToolBarButton(EmulateToolBarButtonRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("EmulateToolBarButton", _args, callback, asyncState);
                return _result;
            }
            
            public EmulateToolBarButtonResponse EndEmulateToolBarButton(System.IAsyncResult result) {
                object[] _args = new object[0];
                EmulateToolBarButtonResponse _result = ((EmulateToolBarButtonResponse)(base.EndInvoke("EmulateToolBarButton", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChar(CharRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Char", _args, callback, asyncState);
                return _result;
            }
            
            public CharResponse EndChar(System.IAsyncResult result) {
                object[] _args = new object[0];
                CharResponse _result = ((CharResponse)(base.EndInvoke("Char", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDelete(DeleteRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Delete", _args, callback, asyncState);
                return _result;
            }
            
            public DeleteResponse EndDelete(System.IAsyncResult result) {
                object[] _args = new object[0];
                DeleteResponse _result = ((DeleteResponse)(base.EndInvoke("Delete", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBackspace(BackspaceRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Backspace", _args, callback, asyncState);
                return _result;
            }
            
            public BackspaceResponse EndBackspace(System.IAsyncResult result) {
                object[] _args = new object[0];
                BackspaceResponse _result = ((BackspaceResponse)(base.EndInvoke("Backspace", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCopy(CopyRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Copy", _args, callback, asyncState);
                return _result;
            }
            
            public CopyResponse EndCopy(System.IAsyncResult result) {
                object[] _args = new object[0];
                CopyResponse _result = ((CopyResponse)(base.EndInvoke("Copy", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCut(CutRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Cut", _args, callback, asyncState);
                return _result;
            }
            
            public CutResponse EndCut(System.IAsyncResult result) {
                object[] _args = new object[0];
                CutResponse _result = ((CutResponse)(base.EndInvoke("Cut", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPaste(PasteRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Paste", _args, callback, asyncState);
                return _result;
            }
            
            public PasteResponse EndPaste(System.IAsyncResult result) {
                object[] _args = new object[0];
                PasteResponse _result = ((PasteResponse)(base.EndInvoke("Paste", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetMathML(GetMathMLRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetMathML", _args, callback, asyncState);
                return _result;
            }
            
            public GetMathMLResponse EndGetMathML(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetMathMLResponse _result = ((GetMathMLResponse)(base.EndInvoke("GetMathML", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetShotcuts(GetShotcutsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetShotcuts", _args, callback, asyncState);
                return _result;
            }
            
            public GetShotcutsResponse EndGetShotcuts(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetShotcutsResponse _result = ((GetShotcutsResponse)(base.EndInvoke("GetShotcuts", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUndo(UndoRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Undo", _args, callback, asyncState);
                return _result;
            }
            
            public UndoResponse EndUndo(System.IAsyncResult result) {
                object[] _args = new object[0];
                UndoResponse _result = ((UndoResponse)(base.EndInvoke("Undo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRedo(RedoRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Redo", _args, callback, asyncState);
                return _result;
            }
            
            public RedoResponse EndRedo(System.IAsyncResult result) {
                object[] _args = new object[0];
                RedoResponse _result = ((RedoResponse)(base.EndInvoke("Redo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSelectPreset(int preset, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = preset;
                System.IAsyncResult _result = base.BeginInvoke("SelectPreset", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSelectPreset(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SelectPreset", _args, result);
            }
            
            public System.IAsyncResult BeginGetImage(GetImageRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetImage", _args, callback, asyncState);
                return _result;
            }
            
            public GetImageResponse EndGetImage(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetImageResponse _result = ((GetImageResponse)(base.EndInvoke("GetImage", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginQueue(QueueRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("Queue", _args, callback, asyncState);
                return _result;
            }
            
            public QueueResponse EndQueue(System.IAsyncResult result) {
                object[] _args = new object[0];
                QueueResponse _result = ((QueueResponse)(base.EndInvoke("Queue", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginExportImage(ExportImageRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ExportImage", _args, callback, asyncState);
                return _result;
            }
            
            public ExportImageResponse EndExportImage(System.IAsyncResult result) {
                object[] _args = new object[0];
                ExportImageResponse _result = ((ExportImageResponse)(base.EndInvoke("ExportImage", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetSymbolSize(SetSymbolSizeRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SetSymbolSize", _args, callback, asyncState);
                return _result;
            }
            
            public SetSymbolSizeResponse EndSetSymbolSize(System.IAsyncResult result) {
                object[] _args = new object[0];
                SetSymbolSizeResponse _result = ((SetSymbolSizeResponse)(base.EndInvoke("SetSymbolSize", _args, result)));
                return _result;
            }
        }
    }
}
