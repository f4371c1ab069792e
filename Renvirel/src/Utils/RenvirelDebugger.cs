/*
 * Appends timestamped lines to a debug log under LocalStructure.TempRoot through a single static
 * writer. The static constructor opens that writer on first use of the class.
 */
using System;
using System.IO;

using Renvirel.DirectoryStructure;

namespace Renvirel.Utils
{
    public class RenvirelDebugger
    {
        private static string logFile;
        private static StreamWriter writer;

        static RenvirelDebugger()
        {
            logFile = LocalStructure.TempRoot + @"\debugLog.txt";
            // Append mode keeps earlier entries, and ReadWrite sharing lets other handles open the
            // file at the same time.
            writer = new System.IO.StreamWriter(new System.IO.FileStream(logFile, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite));
            // AutoFlush writes each line to the file immediately.
            writer.AutoFlush = true;
        }

        public static void WriteEntryToDebugLog(string text)
        {
            writer.WriteLine("[{0}] {1}", DateTime.Now, text);
        }

        public static void WriteCheckpointToDebugLog(int number)
        {
            RenvirelDebugger.WriteEntryToDebugLog("CHCKPNT " + number);
        }

        public static void CloseLog()
        {
            writer.Close();
        }

    }
}
