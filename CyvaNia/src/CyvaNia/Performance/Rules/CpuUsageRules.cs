using Renvirel.Utils;

namespace CyvaNia.Performance.Rules
{
    /// <summary>
    /// How much of the processor the document processing may use.
    /// </summary>
    static class CpuUsageRules
    {
        /// <summary>
        /// Ghostscript renders on all processors but one, so the user interface stays responsive;
        /// at least one thread.
        /// </summary>
        public static int GsOptimalNumberOfRenderingThreads
        {
            get { return System.Math.Max(1, SystemInformationManager.GetProcessorCount() - 1); }
        }
    }
}
