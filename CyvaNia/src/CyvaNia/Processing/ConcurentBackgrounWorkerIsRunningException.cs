using Renvirel;

namespace CyvaNia.Processing
{
    /// <summary>
    /// Thrown when a file-modifying worker is started while another one is still running.
    /// </summary>
    class ConcurentBackgrounWorkerIsRunningException : RenvirelException
    {
        public ConcurentBackgrounWorkerIsRunningException()
            : base("Another file modifying background worker is running.") { }
    }
}
