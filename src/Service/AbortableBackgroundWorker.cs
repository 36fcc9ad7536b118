using System.ComponentModel;
using System.Threading;

namespace CysaRex.Service
{
    /// <summary>
    /// BackgroundWorker whose running DoWork can be stopped by aborting the worker thread.
    /// </summary>
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread workerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // The thread is stored so Abort can target it; it is a pool thread.
            workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true;
                // ResetAbort stops the abort from spreading past this handler, and the run ends as
                // cancelled.
                Thread.ResetAbort();
            }
            finally
            {
                workerThread = null;
            }
        }

        /// <summary>
        /// Does nothing when no work is running or the thread was already aborted.
        /// </summary>
        public void Abort()
        {
            // Read once: the worker clears the field when its work ends.
            Thread thread = workerThread;
            if (thread != null)
            {
                thread.Abort();
                workerThread = null;
            }
        }
    } 
}
