using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Renvirel.Settings;
using Xunit;

// The programs keep their settings in static state, so the tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renvirel.Tests
{
    /// <summary>
    /// The tests run against the install folder that install.sh lays out (registry values, config,
    /// and TEMP/APPDATA from install/run), with the stand-in server on the address of the shipped
    /// settings, started here from a copy of its data folder.
    /// </summary>
    internal static class Installed
    {
        public static readonly string RepositoryRoot = FindRepositoryRoot();
        private static Process server;
        public static string ServerData;

        static Installed()
        {
            // The tests keep their settings and job folders apart from those of the installed programs.
            string folder = Path.Combine(Path.GetTempPath(), "renvirel-tests");
            Renvirel.DirectoryStructure.LocalStructure.Temp = Path.Combine(folder, "temp");
            Renvirel.DirectoryStructure.LocalStructure.AppData = Path.Combine(folder, "appdata");
            // The programs run from the install folder, where the font the PDF text is written with lies.
            Environment.CurrentDirectory = Path.Combine(RepositoryRoot, "install");
            RegistrySettings.LoadRegistrySettings();
            ApplicationSettings.LoadSettings();
            new MessageBoxAnswerer();
            // Error answers the tests provoke are not all closed by the program: more connections
            // to the server than the default two are allowed, so none of them waits for another.
            System.Net.ServicePointManager.DefaultConnectionLimit = 64;
            System.Net.ServicePointManager.Expect100Continue = false;
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => StopServer();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => StopServer();
        }

        public static void Load() { }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "renvirel-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void StartServer()
        {
            if (server != null && !server.HasExited)
                return;
            string data = ServerData = NewFolder();
            CopyFolder(Path.Combine(RepositoryRoot, "stubs", "StandInServer", "data"), data);
            // A shell runs the server and stops it once its input closes: when the tests stop it,
            // and also when the test host ends without doing so (a crash).
            server = Process.Start(new ProcessStartInfo("/bin/sh", "-c 'mono \"$0\" \"$1\" & read line; kill $!; wait' \"" + Path.Combine(RepositoryRoot, "stubs", "StandInServer", "bin", "Release", "net48", "StandInServer.exe") + "\" \"" + data + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            server.BeginOutputReadLine();
            Uri url = new Uri(Renvirel.DirectoryStructure.RemoteStructure.ProductionServerUrl);
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient(url.Host, url.Port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("The stand-in server did not start.");
        }

        public static void StopServer()
        {
            if (server != null && !server.HasExited)
            {
                server.StandardInput.Close();
                server.WaitForExit();
            }
        }

        private static void CopyFolder(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        private static string FindRepositoryRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "Renvirel.sln")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            return folder;
        }
    }
}
