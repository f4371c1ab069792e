/*
 * Static queries about the host: the processor ID via WMI, the processor architecture width, the
 * processor count, a Windows version check, and whether the registry-stored version type marks a
 * production build.
 */
using System;
using System.Management;

using Renvirel.Settings;

namespace Renvirel.Utils
{
    public static class SystemInformationManager
    {
        public static string GetProcessorId()
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_Processor");
            string processorId = "";
            foreach (ManagementBaseObject moitem in mos.Get())
            {
                // When several processors are returned, the loop keeps the last one's ProcessorId.
                // When none are returned, the result is an empty string.
                processorId = moitem.Properties["ProcessorId"].Value.ToString();
            }
            return processorId;
        }

        public static int ProcessorArchitectureInBitLength
        {
            get
            {
                string arch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                // Only the last two characters are checked, so any value ending in 64 gives 64 and
                // every other value gives 32.
                if (arch.Substring(arch.Length-2) == "64") //ha "...AMD64", tehát 64-bites gépen vagyunk.
                {
                    return 64;
                }
                else
                {
                    return 32;
                }
            }
        }

        public static bool IsProductionEnvironment
        {
            get
            {
                return (RegistrySettings.VersionType == "Release" || RegistrySettings.VersionType == "ReleaseCandidate");
            }
        }

        public static int GetProcessorCount()
        {
            return Environment.ProcessorCount;
        }

        public static bool IsWinXp()
        {
            // Only the first character of the version string is compared.
            return Environment.OSVersion.Version.ToString()[0] == '5';
        }
    }
}
