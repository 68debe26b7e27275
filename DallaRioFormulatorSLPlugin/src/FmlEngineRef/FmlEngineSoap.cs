namespace DallaRio.Formulator.SLPlugin.FmlEngineRef {
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dallario.com/SLPlugin", ConfigurationName="FmlEngineRef.FmlEngineSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface FmlEngineSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/SetMathML", ReplyAction="*")]
        System.IAsyncResult BeginSetMathML(DallaRio.Formulator.SLPlugin.FmlEngineRef.SetMathMLRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.SetMathMLResponse EndSetMathML(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/GetIndents", ReplyAction="*")]
        System.IAsyncResult BeginGetIndents(System.AsyncCallback callback, object asyncState);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="left")]
        double EndGetIndents(out double top, out double right, out double bottom, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/GetSubSetDesc", ReplyAction="*")]
        System.IAsyncResult BeginGetSubSetDesc(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetDescRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetDescResponse EndGetSubSetDesc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/GetSubSetItemDesc", ReplyAction="*")]
        System.IAsyncResult BeginGetSubSetItemDesc(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetItemDescRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.GetSubSetItemDescResponse EndGetSubSetItemDesc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/EmulateToolBarButton", ReplyAction="*")]
        System.IAsyncResult BeginEmulateToolBarButton(DallaRio.Formulator.SLPlugin.FmlEngineRef.EmulateToolBarButtonRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.EmulateToolBarButtonResponse EndEmulateToolBarButton(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Char", ReplyAction="*")]
        System.IAsyncResult BeginChar(DallaRio.Formulator.SLPlugin.FmlEngineRef.CharRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.CharResponse EndChar(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Delete", ReplyAction="*")]
        System.IAsyncResult BeginDelete(DallaRio.Formulator.SLPlugin.FmlEngineRef.DeleteRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.DeleteResponse EndDelete(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Backspace", ReplyAction="*")]
        System.IAsyncResult BeginBackspace(DallaRio.Formulator.SLPlugin.FmlEngineRef.BackspaceRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.BackspaceResponse EndBackspace(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Copy", ReplyAction="*")]
        System.IAsyncResult BeginCopy(DallaRio.Formulator.SLPlugin.FmlEngineRef.CopyRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.CopyResponse EndCopy(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Cut", ReplyAction="*")]
        System.IAsyncResult BeginCut(DallaRio.Formulator.SLPlugin.FmlEngineRef.CutRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.CutResponse EndCut(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Paste", ReplyAction="*")]
        System.IAsyncResult BeginPaste(DallaRio.Formulator.SLPlugin.FmlEngineRef.PasteRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.PasteResponse EndPaste(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/GetMathML", ReplyAction="*")]
        System.IAsyncResult BeginGetMathML(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetMathMLRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.GetMathMLResponse EndGetMathML(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/GetShotcuts", ReplyAction="*")]
        System.IAsyncResult BeginGetShotcuts(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetShotcutsRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.GetShotcutsResponse EndGetShotcuts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Undo", ReplyAction="*")]
        System.IAsyncResult BeginUndo(DallaRio.Formulator.SLPlugin.FmlEngineRef.UndoRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.UndoResponse EndUndo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Redo", ReplyAction="*")]
        System.IAsyncResult BeginRedo(DallaRio.Formulator.SLPlugin.FmlEngineRef.RedoRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.RedoResponse EndRedo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/SelectPreset", ReplyAction="*")]
        System.IAsyncResult BeginSelectPreset(int preset, System.AsyncCallback callback, object asyncState);
        
        void EndSelectPreset(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/GetImage", ReplyAction="*")]
        System.IAsyncResult BeginGetImage(DallaRio.Formulator.SLPlugin.FmlEngineRef.GetImageRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.GetImageResponse EndGetImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/Queue", ReplyAction="*")]
        System.IAsyncResult BeginQueue(DallaRio.Formulator.SLPlugin.FmlEngineRef.QueueRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.QueueResponse EndQueue(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/ExportImage", ReplyAction="*")]
        System.IAsyncResult BeginExportImage(DallaRio.Formulator.SLPlugin.FmlEngineRef.ExportImageRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.ExportImageResponse EndExportImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dallario.com/SLPlugin/SetSymbolSize", ReplyAction="*")]
        System.IAsyncResult BeginSetSymbolSize(DallaRio.Formulator.SLPlugin.FmlEngineRef.SetSymbolSizeRequest request, System.AsyncCallback callback, object asyncState);
        
        DallaRio.Formulator.SLPlugin.FmlEngineRef.SetSymbolSizeResponse EndSetSymbolSize(System.IAsyncResult result);
    }
}
