using System;
using System.Threading;

namespace AnalysisStudio.Controls
{
    #region class AsyncUpdateWorker
    /// <summary>
    /// Event driven thread to handle slow updates asynchronously.
    /// </summary>
    internal class AsyncUpdateWorker : IDisposable
    {
        #region Globals
        /// <summary>
        /// One dedicated thread per worker, created and started from the constructor. It runs
        /// updateMethod each time NotifyUpdate is called.
        /// </summary>
        private Thread updateThread;
        private Action updateMethod;
        private bool disposed;
        #endregion // Globals

        #region Constructors
        /// <summary>
        /// Event driven thread to handle slow updates asynchronously.
        /// </summary>
        /// <param name="updateMethod">Method to execute in the update thread.</param>
        /// <param name="name">Name of the update thread.</param>
        /// <param name="priority">Priority of the update thread.</param>
        public AsyncUpdateWorker(Action updateMethod, string name = null, ThreadPriority priority = ThreadPriority.Normal)
        {
            this.updateMethod = updateMethod;

            // The thread is already running when Name and Priority are applied. Field initializers
            // run before this body, so both wait events exist by the time the thread uses them.
            InitUpdateThread();
            if (name != null)
                updateThread.Name = name;
            updateThread.Priority = priority;
        }
        #endregion // Constructors

        #region Members

        private ManualResetEvent killUpdateThread = new ManualResetEvent(false);
        /// <summary>
        /// Auto-reset, so several NotifyUpdate calls made before the worker wakes collapse into a
        /// single run of updateMethod.
        /// </summary>
        private AutoResetEvent calcUpdateEvent = new AutoResetEvent(false);

        /// <summary>
        /// Notify worker of new update event.
        /// </summary>
        public void NotifyUpdate()
        {
            // Calling this while updateMethod is running queues exactly one further run.
            calcUpdateEvent.Set();
        }
        #endregion // Members

        #region Helpers

        /// <summary>
        /// Initialize the update thread
        /// </summary>
        private void InitUpdateThread()
        {
            // If there is an existing update thread, throw error
            if (updateThread != null)
                throw new Exception("Update thread already exists.");

            // if no update method is defined, throw error
            if (updateMethod == null)
                throw new Exception("No update delegate is defined.");

            // define the worker thread
            updateThread = new Thread(new ParameterizedThreadStart((_) =>
            {
                try
                {
                    int calcAttempts = 0;
                    // The kill event is listed first because WaitAny returns the lowest signalled
                    // index. A pending kill therefore wins over a pending update.
                    WaitHandle[] waitEvents = new WaitHandle[] { killUpdateThread, calcUpdateEvent };
                    while (1 == WaitHandle.WaitAny(waitEvents))
                    {
                        try
                        {
                            // run the update method
                            updateMethod();
                            // Only consecutive failures count toward the retry limit; a success
                            // resets the count.
                            calcAttempts = 0;
                        }
                        catch (Exception e)
                        {
                            // try again for a while (in case of timing problems)
                            if (calcAttempts++ > 3)
                                throw e;
                            else
                            {
                                // Waits 50 ms before retrying but returns early on disposal. The
                                // re-set update event then loses to the kill event in the next
                                // WaitAny.
                                killUpdateThread.WaitOne(TimeSpan.FromMilliseconds(50));
                                calcUpdateEvent.Set();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // An abort issued by DisposeUpdateThread is logged without showing an error
                    // dialog.
                    if (e is ThreadAbortException)
                        Program.WriteToErrorLog(e);
                    else
                    {
                        Program.ShowErrorMessage(e, "'AsyncUpdateWorker' Error");
                    }
                }
            }));

            // start the worker thread
            updateThread.Start();
        }

        /// <summary>
        /// Gracefully cleanup update thread
        /// </summary>
        private void DisposeUpdateThread()
        {
            // Signals the thread to stop and allows it 1 s to finish. After that it is aborted and
            // given another 0.5 s.
            try
            {
                // trigger event to force update thread to finish
                killUpdateThread.Set();

                // check if the thread is still running
                if (updateThread != null && updateThread.IsAlive)
                {
                    // wait for thread to finish
                    if (!updateThread.Join(TimeSpan.FromSeconds(1)))
                    {
                        // abort update thread if timeout occurs
                        updateThread.Abort();

                        // give the thread time to abort gracefully
                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(0.5));
                    }
                }
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Update Thread Cleanup Error");
            }
        }

        #endregion // Helpers

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposed is set in finally, so a second Dispose does nothing even if the first cleanup
        /// threw. Dispose(false) stops no thread.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                try
                {
                    if (disposing)
                    {
                        this.DisposeUpdateThread();
                    }
                }
                finally
                {
                    this.disposed = true;
                }
            }
        }
        #endregion // IDisposable
    }
    #endregion // class AsyncUpdateWorker
}
