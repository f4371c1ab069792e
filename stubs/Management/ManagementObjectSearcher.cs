// Stand-in for WMI (System.Management), which throws NotImplementedException under Mono: it
// answers "select * from Win32_Processor" with the ProcessorId of this machine, made the way WMI
// makes it (CPUID feature flags in EDX, then the signature in EAX), from /proc/cpuinfo.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class PropertyData
    {
        public object Value { get; set; }
    }

    public class ManagementBaseObject
    {
        public Dictionary<string, PropertyData> Properties = new Dictionary<string, PropertyData>();
    }

    public class ManagementObjectSearcher
    {
        /// <summary>
        /// The CPUID leaf 1 EDX bits by their /proc/cpuinfo flag names; null marks a reserved bit.
        /// </summary>
        private static readonly string[] edxFlags =
        {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", null, "sep", "mtrr", "pge", "mca", "cmov",
            "pat", "pse36", "pn", "clflush", null, "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe"
        };

        private string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public List<ManagementBaseObject> Get()
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            if (!query.Trim().EndsWith("from Win32_Processor", StringComparison.OrdinalIgnoreCase))
                return result;

            // One block of "key : value" lines a logical processor.
            foreach (string block in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, string> cpu = new Dictionary<string, string>();
                foreach (string line in block.Split('\n'))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        cpu[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
                if (!cpu.ContainsKey("processor"))
                    continue;

                uint family = ReadNumber(cpu, "cpu family"), model = ReadNumber(cpu, "model"), stepping = ReadNumber(cpu, "stepping");
                uint eax = (stepping & 0xF) | ((model & 0xF) << 4) | ((Math.Min(family, 0xF) & 0xF) << 8)
                    | ((model >> 4) << 16) | ((family > 0xF ? family - 0xF : 0) << 20);
                HashSet<string> flags = new HashSet<string>((cpu.ContainsKey("flags") ? cpu["flags"] : "").Split(' '));
                uint edx = 0;
                for (int bit = 0; bit < edxFlags.Length; bit++)
                {
                    if (edxFlags[bit] != null && flags.Contains(edxFlags[bit]))
                        edx |= 1u << bit;
                }

                ManagementBaseObject processor = new ManagementBaseObject();
                processor.Properties["ProcessorId"] = new PropertyData { Value = edx.ToString("X8") + eax.ToString("X8") };
                result.Add(processor);
            }
            return result;
        }

        private static uint ReadNumber(Dictionary<string, string> cpu, string key)
        {
            uint value;
            return cpu.ContainsKey(key) && uint.TryParse(cpu[key], out value) ? value : 0;
        }
    }
}
