using System;
using System.Windows.Browser;

namespace DallaRio.Formulator.SLPlugin.Interaction
{
    /// <summary>
    /// ScriptableType exposes this to browser script, so page code can read Error and Result when
    /// an asynchronous call completes.
    /// </summary>
    [ScriptableType()]
    public class SLPAsyncCompletedEventArgs : EventArgs
    {
        private Exception error;
        private object[] results;
        public SLPAsyncCompletedEventArgs( Exception error )
        {
            this.error = error;
        }
        public SLPAsyncCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState)
        : this (error)
        {
            this.results = results;
        }
        public Exception Error
        {
            get { return error; }
        }
        public object Result
        {
            get { return (results != null && results.Length > 0) ? results[0] : null; }
        }
    }
}
