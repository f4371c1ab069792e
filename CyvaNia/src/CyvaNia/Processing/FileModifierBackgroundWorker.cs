using System.ComponentModel;

namespace CyvaNia.Processing
{
    /// <summary>
    /// BackgroundWorker for the jobs that rewrite the files of the consignment: only one of them
    /// may run at a time in the process.
    /// </summary>
    class FileModifierBackgroundWorker : BackgroundWorker
    {
        private static readonly object runningLock = new object();
        private static FileModifierBackgroundWorker runningWorker;

        public new void RunWorkerAsync()
        {
            RunWorkerAsync(null);
        }

        public new void RunWorkerAsync(object argument)
        {
            lock (runningLock)
            {
                if (runningWorker != null)
                    throw new ConcurentBackgrounWorkerIsRunningException();
                runningWorker = this;
            }
            base.RunWorkerAsync(argument);
        }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            // Released before the completion handlers run, so they may start the next worker.
            lock (runningLock)
            {
                runningWorker = null;
            }
            base.OnRunWorkerCompleted(e);
        }
    }
}
