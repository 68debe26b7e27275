using System;
using System.Windows.Browser;

namespace DallaRio.Formulator.SLPlugin.Interaction
{
    /// <summary>
    /// ScriptableType exposes this to browser script, so page code can read Error when an
    /// asynchronous call completes.
    /// </summary>
    [ScriptableType()]
    public class SLPAsyncCompletedArgs : EventArgs
    {
        private Exception error;
        public SLPAsyncCompletedArgs( Exception error )
        {
            this.error = error;
        }
        public Exception Error
        {
            get { return error; }
        }
    }
}
