// Stand-in for Silverlight's System.Windows.Threading: the one UI thread's queue (host input,
// BeginInvoke items, WCF completions posted to its SynchronizationContext) and DispatcherTimer ticks.
// An exception escaping an item raises Application.UnhandledException, as the plug-in runtime does.
using System.Collections.Generic;
using System.Threading;

namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        internal static readonly Dispatcher Ui = new Dispatcher();
        internal readonly SynchronizationContext Context;
        internal readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();
        /// <summary>
        /// Service calls begun and not yet completed on the UI thread (kept by the host).
        /// </summary>
        internal int Calls;
        private readonly Queue<Action> queue = new Queue<Action>();

        private Dispatcher()
        {
            Context = new UiContext();
        }
        /// <summary>
        /// Returns nothing, unlike Silverlight's BeginInvoke, which returns a DispatcherOperation.
        /// The action only joins the queue and runs when RunUntilIdle reaches it.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            Post(a);
        }
        internal void Post(Action a)
        {
            lock (queue)
            {
                queue.Enqueue(a);
                Monitor.PulseAll(queue);
            }
        }
        /// <summary>
        /// Runs the queue and due timer ticks on the calling (UI) thread until nothing is queued,
        /// no call is outstanding and no timer is running.
        /// </summary>
        internal void RunUntilIdle()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            while (true)
            {
                Action a = null;
                lock (queue)
                {
                    while (a == null)
                    {
                        if (queue.Count > 0)
                        {
                            a = queue.Dequeue();
                            break;
                        }
                        DispatcherTimer next = null;
                        foreach (DispatcherTimer t in Timers)
                            if (next == null || t.Due < next.Due)
                                next = t;
                        if (next == null && Calls == 0)
                            return;
                        int wait = next == null ? Timeout.Infinite : (int)Math.Max(0, Math.Ceiling((next.Due - DateTime.UtcNow).TotalMilliseconds));
                        if (wait == 0)
                        {
                            next.Due = DateTime.UtcNow + next.Interval;
                            a = next.RaiseTick;
                        }
                        else
                            Monitor.Wait(queue, wait);
                    }
                }
                Run(a);
            }
        }
        private static void Run(Action a)
        {
            try
            {
                a();
            }
            catch (Exception ex)
            {
                bool handled = false;
                try
                {
                    handled = Application.Current != null && Application.Current.RaiseUnhandled(ex);
                }
                catch (Exception inner)
                {
                    ex = inner;
                }
                if (!handled)
                    Console.WriteLine("Unhandled: " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        private sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                Ui.Post(() => d(state));
            }
            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }

    /// <summary>
    /// Ticks are raised only while the host runs RunUntilIdle, and only when no queued item is
    /// waiting. In Silverlight the plug-in's message loop raises them whenever the interval
    /// elapses.
    /// </summary>
    public class DispatcherTimer
    {
        internal DateTime Due;
        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get { return Dispatcher.Ui.Timers.Contains(this); } }
        public event EventHandler Tick;
        public void Start()
        {
            Due = DateTime.UtcNow + Interval;
            if (!IsEnabled)
                Dispatcher.Ui.Timers.Add(this);
        }
        public void Stop()
        {
            Dispatcher.Ui.Timers.Remove(this);
        }
        internal void RaiseTick()
        {
            if (Tick != null)
                Tick(this, EventArgs.Empty);
        }
    }
}
