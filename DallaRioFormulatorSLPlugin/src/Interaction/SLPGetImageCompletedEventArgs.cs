/*
 * Result of an image request, exposed to browser script through ScriptableType. It holds the image
 * bytes, and the exception is passed to the base class.
 */
using System;
using System.Windows.Browser;

namespace DallaRio.Formulator.SLPlugin.Interaction
{
    [ScriptableType()]
    public class SLPGetImageCompletedEventArgs : SLPAsyncCompletedEventArgs
    {
        private byte[] results;
        public SLPGetImageCompletedEventArgs(byte[] results, Exception exception)
        : base (exception)
        {
            this.results = results;
        }
        public byte [] Result
        {
            get { return results; }
        }
    }
}
