// Stand-in for the product's installer (a Windows setup program, which cannot run here): it only
// records that it ran, when, from where and with what arguments, in installer-runs.log under TEMP.
using System;
using System.IO;

namespace Installer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string folder = Environment.GetEnvironmentVariable("TEMP") ?? Path.GetTempPath();
            File.AppendAllText(Path.Combine(folder, "installer-runs.log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + typeof(Program).Assembly.Location + " " + string.Join(" ", args) + Environment.NewLine);
            return 0;
        }
    }
}
