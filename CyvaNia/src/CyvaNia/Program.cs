/*
 * Starts the application. Main turns on visual styles, picks a launcher from the command line,
 * lets it prepare and supply the first form, starts a temp-directory cleaner thread and runs the
 * message loop on that form. ReloadEnvironmentVariables separately refreshes this process's
 * environment variables from the current user's environment block through Win32 calls.
 */
namespace CyvaNia
{
    using Renvirel;
    using Renvirel.DirectoryStructure;
    using Renvirel.ExceptionManager;
    using Renvirel.Language;
    using Renvirel.Settings;
    using Renvirel.TmpDirCleaning;
    using Renvirel.Utils;
    using CyvaNia.Launch;
    using System;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Diagnostics;
    using System.Threading;

    static class Program
    { 
        /// <summary>
        /// The token access right needed to read the token that is passed to
        /// CreateEnvironmentBlock.
        /// </summary>
        const uint TOKEN_QUERY = 0x0008;

        [DllImport("userenv.dll", SetLastError = true)]
        static extern bool CreateEnvironmentBlock(ref IntPtr lpEnvironment, IntPtr hToken, bool bInherit);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool OpenProcessToken(IntPtr ProcessHandle, uint DesiredAccess, ref IntPtr TokenHandle);

        [DllImport("kernel32.dll")]
        static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool CloseHandle(IntPtr hObject);

        [STAThread]
        static void Main(string[] args)
        {
            // Passed to the launcher; nothing here sets it to true.
            Boolean IsDebug = false;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ExceptionHandlerForm errorHandlerForm = new ExceptionHandlerForm();

            BasicLauncher launcher = CreateLauncherFrom(args, IsDebug, errorHandlerForm);
            
            launcher.PrepareToLaunch();

            Form launchableForm = launcher.GetLaunchableForm();
            
            // Cleaning starts after the launcher has prepared, so it runs alongside the first
            // form.
            StartTmpDirCleanerThread();
            
            Application.Run(launchableForm);
        }

        private static void StartTmpDirCleanerThread()
        {
            // Removes old entries under TempRoot, using the current time as the reference. Any
            // exception is swallowed, so a cleaning failure never reaches the user. The thread is
            // not marked as background, so a normal exit waits for it to finish.
            Thread tmpDirCleanerThread = new Thread(() => {
                try
                {
                    TempDirCleaner dirCleaner = new TempDirCleaner(LocalStructure.TempRoot, DateTime.Now, new DirectoryHandler());
                    dirCleaner.Clean();
                }
                catch (Exception)
                {
                }
            });
            tmpDirCleanerThread.Name = "TmpDirCleanerThread";
            tmpDirCleanerThread.Start();
        }

        private static BasicLauncher CreateLauncherFrom(string[] args, bool isDebug, ExceptionHandlerForm errorHandlerForm)
        {
            // Only an exact first argument of "/browseInputPdf" selects the browse launcher. No
            // arguments, or any other first argument, gives the print launcher.
            if ((args.Length > 0) && (args[0] == "/browseInputPdf"))
                return new BrowseLauncher(isDebug, errorHandlerForm);
            return new PrintLaucher(isDebug, errorHandlerForm);
        }

        private static Version GetCurrentVersion()
        {
            return new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion);
        }
        
        public static void ReloadEnvironmentVariables()
        {
            IntPtr hProcess = IntPtr.Zero;
            IntPtr pEnv = IntPtr.Zero;

            OpenProcessToken(Program.GetCurrentProcess(), TOKEN_QUERY, ref hProcess);
            // Passing false for bInherit builds the block from the user's own settings without
            // copying this process's current variables.
            CreateEnvironmentBlock(ref pEnv, hProcess, false);

            // The block is a run of null-terminated UTF-16 "name=value" strings ended by an empty
            // one. The offset advances by each string's byte count plus 2 for its terminator, so
            // "A=1" moves it by 8.
            for (int i = 0; ; )
            {
                string value = System.Runtime.InteropServices.Marshal.PtrToStringUni(new IntPtr(pEnv.ToInt64() + i));
                i += Encoding.Unicode.GetByteCount(value) + 2;
                if (String.IsNullOrEmpty(value)) {
                    break;
                }
                // Splits at the first '=': "Path=C:\x=y" gives the name "Path" and the value
                // "C:\x=y".
                string variableName = value.Substring(0, value.IndexOf("="));
                string variableValue = value.Substring(value.IndexOf("=") + 1, (value.Length - 1) - value.IndexOf("="));
                Environment.SetEnvironmentVariable(variableName, variableValue);
            }

            Program.CloseHandle(hProcess);
        }
    }

}
