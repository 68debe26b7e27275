#pragma warning disable 1591

namespace DallaRio.Formulator.SLPlugin.FmlEngineRef {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://dallario.com/SLPlugin", ItemName="string")]
    public class ArrayOfString : System.Collections.ObjectModel.ObservableCollection<string> {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfUnsignedInt", Namespace="http://dallario.com/SLPlugin", ItemName="unsignedInt")]
    public class ArrayOfUnsignedInt : System.Collections.ObjectModel.ObservableCollection<uint> {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class SetMathMLRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strMathML;
        
        public SetMathMLRequestBody() {
        }
        
        public SetMathMLRequestBody(string strMathML) {
            this.strMathML = strMathML;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class SetMathMLResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SetMathMLResult;
        
        public SetMathMLResponseBody() {
        }
        
        public SetMathMLResponseBody(string SetMathMLResult) {
            this.SetMathMLResult = SetMathMLResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetMathMLRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetMathML", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.SetMathMLRequestBody Body;
        
        public SetMathMLRequest() {
        }
        
        public SetMathMLRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.SetMathMLRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetMathMLResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetMathMLResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.SetMathMLResponseBody Body;
        
        public SetMathMLResponse() {
        }
        
        public SetMathMLResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.SetMathMLResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSubSetDescRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSubSetDesc", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetDescRequestBody Body;
        
        public GetSubSetDescRequest() {
        }
        
        public GetSubSetDescRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetDescRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetSubSetDescRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int toolbarId;
        
        public GetSubSetDescRequestBody() {
        }
        
        public GetSubSetDescRequestBody(int toolbarId) {
            this.toolbarId = toolbarId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSubSetDescResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSubSetDescResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetDescResponseBody Body;
        
        public GetSubSetDescResponse() {
        }
        
        public GetSubSetDescResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetDescResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetSubSetDescResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string title;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString names;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString ids;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] img;
        
        public GetSubSetDescResponseBody() {
        }
        
        public GetSubSetDescResponseBody(string title, DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString names, DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString ids, byte[] img) {
            this.title = title;
            this.names = names;
            this.ids = ids;
            this.img = img;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSubSetItemDescRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSubSetItemDesc", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetItemDescRequestBody Body;
        
        public GetSubSetItemDescRequest() {
        }
        
        public GetSubSetItemDescRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetItemDescRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetSubSetItemDescRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int toolbarId;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int buttonId;
        
        public GetSubSetItemDescRequestBody() {
        }
        
        public GetSubSetItemDescRequestBody(int toolbarId, int buttonId) {
            this.toolbarId = toolbarId;
            this.buttonId = buttonId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSubSetItemDescResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSubSetItemDescResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetItemDescResponseBody Body;
        
        public GetSubSetItemDescResponse() {
        }
        
        public GetSubSetItemDescResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetItemDescResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetSubSetItemDescResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int rows;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int cols;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString tips;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString ids;
        
        public GetSubSetItemDescResponseBody() {
        }
        
        public GetSubSetItemDescResponseBody(int rows, int cols, DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString tips, DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString ids) {
            this.rows = rows;
            this.cols = cols;
            this.tips = tips;
            this.ids = ids;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class EmulateToolBarButtonRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EmulateToolBarButton", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.EmulateToolBarButtonRequestBody Body;
        
        public EmulateToolBarButtonRequest() {
        }
        
        public EmulateToolBarButtonRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.EmulateToolBarButtonRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class EmulateToolBarButtonRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string buttonId;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        public EmulateToolBarButtonRequestBody() {
        }
        
        public EmulateToolBarButtonRequestBody(string buttonId, string sel) {
            this.buttonId = buttonId;
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class EmulateToolBarButtonResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EmulateToolBarButtonResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.EmulateToolBarButtonResponseBody Body;
        
        public EmulateToolBarButtonResponse() {
        }
        
        public EmulateToolBarButtonResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.EmulateToolBarButtonResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class EmulateToolBarButtonResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string EmulateToolBarButtonResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int undoCount;
        
        public EmulateToolBarButtonResponseBody() {
        }
        
        public EmulateToolBarButtonResponseBody(string EmulateToolBarButtonResult, string sel, int undoCount) {
            this.EmulateToolBarButtonResult = EmulateToolBarButtonResult;
            this.sel = sel;
            this.undoCount = undoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CharRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Char", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.CharRequestBody Body;
        
        public CharRequest() {
        }
        
        public CharRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.CharRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class CharRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public uint charCode;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        public CharRequestBody() {
        }
        
        public CharRequestBody(uint charCode, string sel) {
            this.charCode = charCode;
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CharResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CharResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.CharResponseBody Body;
        
        public CharResponse() {
        }
        
        public CharResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.CharResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class CharResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CharResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int undoCount;
        
        public CharResponseBody() {
        }
        
        public CharResponseBody(string CharResult, string sel, int undoCount) {
            this.CharResult = CharResult;
            this.sel = sel;
            this.undoCount = undoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeleteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Delete", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.DeleteRequestBody Body;
        
        public DeleteRequest() {
        }
        
        public DeleteRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.DeleteRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class DeleteRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sel;
        
        public DeleteRequestBody() {
        }
        
        public DeleteRequestBody(string sel) {
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeleteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.DeleteResponseBody Body;
        
        public DeleteResponse() {
        }
        
        public DeleteResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.DeleteResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class DeleteResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string DeleteResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int undoCount;
        
        public DeleteResponseBody() {
        }
        
        public DeleteResponseBody(string DeleteResult, string sel, int undoCount) {
            this.DeleteResult = DeleteResult;
            this.sel = sel;
            this.undoCount = undoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BackspaceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Backspace", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.BackspaceRequestBody Body;
        
        public BackspaceRequest() {
        }
        
        public BackspaceRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.BackspaceRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class BackspaceRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sel;
        
        public BackspaceRequestBody() {
        }
        
        public BackspaceRequestBody(string sel) {
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BackspaceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="BackspaceResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.BackspaceResponseBody Body;
        
        public BackspaceResponse() {
        }
        
        public BackspaceResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.BackspaceResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class BackspaceResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string BackspaceResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int undoCount;
        
        public BackspaceResponseBody() {
        }
        
        public BackspaceResponseBody(string BackspaceResult, string sel, int undoCount) {
            this.BackspaceResult = BackspaceResult;
            this.sel = sel;
            this.undoCount = undoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CopyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Copy", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.CopyRequestBody Body;
        
        public CopyRequest() {
        }
        
        public CopyRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.CopyRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class CopyRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sel;
        
        public CopyRequestBody() {
        }
        
        public CopyRequestBody(string sel) {
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CopyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CopyResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.CopyResponseBody Body;
        
        public CopyResponse() {
        }
        
        public CopyResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.CopyResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class CopyResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CopyResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        public CopyResponseBody() {
        }
        
        public CopyResponseBody(string CopyResult, string sel) {
            this.CopyResult = CopyResult;
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CutRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Cut", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.CutRequestBody Body;
        
        public CutRequest() {
        }
        
        public CutRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.CutRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class CutRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sel;
        
        public CutRequestBody() {
        }
        
        public CutRequestBody(string sel) {
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CutResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CutResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.CutResponseBody Body;
        
        public CutResponse() {
        }
        
        public CutResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.CutResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class CutResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CutResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strDump;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int undoCount;
        
        public CutResponseBody() {
        }
        
        public CutResponseBody(string CutResult, string strDump, string sel, int undoCount) {
            this.CutResult = CutResult;
            this.strDump = strDump;
            this.sel = sel;
            this.undoCount = undoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PasteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Paste", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.PasteRequestBody Body;
        
        public PasteRequest() {
        }
        
        public PasteRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.PasteRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class PasteRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strText;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        public PasteRequestBody() {
        }
        
        public PasteRequestBody(string strText, string sel) {
            this.strText = strText;
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PasteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PasteResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.PasteResponseBody Body;
        
        public PasteResponse() {
        }
        
        public PasteResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.PasteResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class PasteResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PasteResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int undoCount;
        
        public PasteResponseBody() {
        }
        
        public PasteResponseBody(string PasteResult, string sel, int undoCount) {
            this.PasteResult = PasteResult;
            this.sel = sel;
            this.undoCount = undoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMathMLRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMathML", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetMathMLRequestBody Body;
        
        public GetMathMLRequest() {
        }
        
        public GetMathMLRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetMathMLRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetMathMLRequestBody {
        
        public GetMathMLRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMathMLResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMathMLResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetMathMLResponseBody Body;
        
        public GetMathMLResponse() {
        }
        
        public GetMathMLResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetMathMLResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetMathMLResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetMathMLResult;
        
        public GetMathMLResponseBody() {
        }
        
        public GetMathMLResponseBody(string GetMathMLResult) {
            this.GetMathMLResult = GetMathMLResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShotcutsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetShotcuts", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetShotcutsRequestBody Body;
        
        public GetShotcutsRequest() {
        }
        
        public GetShotcutsRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetShotcutsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetShotcutsRequestBody {
        
        public GetShotcutsRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShotcutsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetShotcutsResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetShotcutsResponseBody Body;
        
        public GetShotcutsResponse() {
        }
        
        public GetShotcutsResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetShotcutsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetShotcutsResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetShotcutsResult;
        
        public GetShotcutsResponseBody() {
        }
        
        public GetShotcutsResponseBody(string GetShotcutsResult) {
            this.GetShotcutsResult = GetShotcutsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UndoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Undo", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.UndoRequestBody Body;
        
        public UndoRequest() {
        }
        
        public UndoRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.UndoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class UndoRequestBody {
        
        public UndoRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UndoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UndoResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.UndoResponseBody Body;
        
        public UndoResponse() {
        }
        
        public UndoResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.UndoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class UndoResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UndoResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int undoCount;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int redoCount;
        
        public UndoResponseBody() {
        }
        
        public UndoResponseBody(string UndoResult, string sel, int undoCount, int redoCount) {
            this.UndoResult = UndoResult;
            this.sel = sel;
            this.undoCount = undoCount;
            this.redoCount = redoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RedoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Redo", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.RedoRequestBody Body;
        
        public RedoRequest() {
        }
        
        public RedoRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.RedoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class RedoRequestBody {
        
        public RedoRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RedoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RedoResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.RedoResponseBody Body;
        
        public RedoResponse() {
        }
        
        public RedoResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.RedoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class RedoResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RedoResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int undoCount;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int redoCount;
        
        public RedoResponseBody() {
        }
        
        public RedoResponseBody(string RedoResult, string sel, int undoCount, int redoCount) {
            this.RedoResult = RedoResult;
            this.sel = sel;
            this.undoCount = undoCount;
            this.redoCount = redoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetImageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetImage", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetImageRequestBody Body;
        
        public GetImageRequest() {
        }
        
        public GetImageRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetImageRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetImageRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string format;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int dpi;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public double indents;
        
        public GetImageRequestBody() {
        }
        
        public GetImageRequestBody(string format, int dpi, double indents) {
            this.format = format;
            this.dpi = dpi;
            this.indents = indents;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetImageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetImageResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.GetImageResponseBody Body;
        
        public GetImageResponse() {
        }
        
        public GetImageResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetImageResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class GetImageResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetImageResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string format;
        
        public GetImageResponseBody() {
        }
        
        public GetImageResponseBody(byte[] GetImageResult, string format) {
            this.GetImageResult = GetImageResult;
            this.format = format;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class QueueRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Queue", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.QueueRequestBody Body;
        
        public QueueRequest() {
        }
        
        public QueueRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.QueueRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class QueueRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfUnsignedInt eQueue;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        public QueueRequestBody() {
        }
        
        public QueueRequestBody(DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfUnsignedInt eQueue, string sel) {
            this.eQueue = eQueue;
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class QueueResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="QueueResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.QueueResponseBody Body;
        
        public QueueResponse() {
        }
        
        public QueueResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.QueueResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class QueueResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string QueueResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int undoCount;
        
        public QueueResponseBody() {
        }
        
        public QueueResponseBody(string QueueResult, string sel, int undoCount) {
            this.QueueResult = QueueResult;
            this.sel = sel;
            this.undoCount = undoCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ExportImageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ExportImage", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ExportImageRequestBody Body;
        
        public ExportImageRequest() {
        }
        
        public ExportImageRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.ExportImageRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class ExportImageRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string pathOnServer;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int dpi;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public double indents;
        
        public ExportImageRequestBody() {
        }
        
        public ExportImageRequestBody(string pathOnServer, int dpi, double indents) {
            this.pathOnServer = pathOnServer;
            this.dpi = dpi;
            this.indents = indents;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ExportImageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ExportImageResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ExportImageResponseBody Body;
        
        public ExportImageResponse() {
        }
        
        public ExportImageResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.ExportImageResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class ExportImageResponseBody {
        
        public ExportImageResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetSymbolSizeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetSymbolSize", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.SetSymbolSizeRequestBody Body;
        
        public SetSymbolSizeRequest() {
        }
        
        public SetSymbolSizeRequest(DallaRio.Formulator.SLPlugin.FmlEngineRef.SetSymbolSizeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class SetSymbolSizeRequestBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int symbolType;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public double size;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sel;
        
        public SetSymbolSizeRequestBody() {
        }
        
        public SetSymbolSizeRequestBody(int symbolType, double size, string sel) {
            this.symbolType = symbolType;
            this.size = size;
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetSymbolSizeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetSymbolSizeResponse", Namespace="http://dallario.com/SLPlugin", Order=0)]
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.SetSymbolSizeResponseBody Body;
        
        public SetSymbolSizeResponse() {
        }
        
        public SetSymbolSizeResponse(DallaRio.Formulator.SLPlugin.FmlEngineRef.SetSymbolSizeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dallario.com/SLPlugin")]
    public class SetSymbolSizeResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SetSymbolSizeResult;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sel;
        
        public SetSymbolSizeResponseBody() {
        }
        
        public SetSymbolSizeResponseBody(string SetSymbolSizeResult, string sel) {
            this.SetSymbolSizeResult = SetSymbolSizeResult;
            this.sel = sel;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SetMathMLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetMathMLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetIndentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetIndentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public double top {
            get {
                base.RaiseExceptionIfNecessary();
                return ((double)(this.results[0]));
            }
        }
        
        public double right {
            get {
                base.RaiseExceptionIfNecessary();
                return ((double)(this.results[1]));
            }
        }
        
        public double bottom {
            get {
                base.RaiseExceptionIfNecessary();
                return ((double)(this.results[2]));
            }
        }
        
        public double Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((double)(this.results[3]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetSubSetDescCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetSubSetDescCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString names {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString)(this.results[0]));
            }
        }
        
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString ids {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString)(this.results[1]));
            }
        }
        
        public byte[] img {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[2]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetSubSetItemDescCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetSubSetItemDescCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int cols {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString tips {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString)(this.results[1]));
            }
        }
        
        public DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString ids {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DallaRio.Formulator.SLPlugin.FmlEngineRef.ArrayOfString)(this.results[2]));
            }
        }
        
        public int Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[3]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class EmulateToolBarButtonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public EmulateToolBarButtonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CharCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CharCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class DeleteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public DeleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class BackspaceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public BackspaceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CopyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CopyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string strDump {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class PasteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public PasteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetMathMLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetMathMLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetShotcutsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetShotcutsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UndoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public UndoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public int redoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class RedoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RedoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public int redoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string format {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class QueueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public QueueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int undoCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SetSymbolSizeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetSymbolSizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string sel {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
}

#pragma warning restore 1591
