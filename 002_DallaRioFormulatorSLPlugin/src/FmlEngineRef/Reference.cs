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
}

#pragma warning restore 1591
