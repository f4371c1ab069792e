/*
 * Provides a static, process-wide progress feed. Each Report raises ProgressReported with a
 * counter that starts at 1, and the counter advances only when there is a subscriber.
 * SetValueToDefault restarts the count.
 */
namespace Renvirel.Processing
{
    static class ProgressReporter
    {
        static int value = 1;
        public static ProcessingStateChangedEventHandler ProgressReported;
        
        public static void Report()
        {
            if (ProgressReported != null)
                ProgressReported(null, new ProcessingStateChangedEventArgs(value++, null));
        }

        public static void Report(string text)
        {
            if (ProgressReported != null)
                ProgressReported(null, new ProcessingStateChangedEventArgs(value++, text));
        }

        public static void SetValueToDefault()
        {
            value = 1;
        }
    }
}
