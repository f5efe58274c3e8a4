// Stand-in for Windows' WMI (System.Management), which Mono does not implement, with the members
// that its one caller, Business.Support.DentrixHelper.GetProcessorID, calls. It answers only the
// Win32_Processor query's ProcessorID, from this machine's /proc/cpuinfo: on x86 the CPUID leaf 1
// feature flags (EDX) and signature (EAX), on Arm the main ID register (MIDR), in hex.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public void Dispose()
        {
        }

        public ManagementObjectCollection Get()
        {
            // Any query but Win32_Processor throws NotSupportedException here, where WMI would run
            // it; the answer is always one object holding only ProcessorID, whatever the query
            // selects.
            if (query.IndexOf("Win32_Processor", StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new NotSupportedException("Only the Win32_Processor query is answered here: " + query);
            }
            return new ManagementObjectCollection(new[] { new ManagementBaseObject("ProcessorID", ProcessorId()) });
        }

        /// <summary>CPUID leaf 1 EDX feature flags, bit 0 first.</summary>
        private static readonly string[] EdxFlags = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep",
            "mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

        private static string ProcessorId()
        {
            var info = File.ReadAllLines("/proc/cpuinfo")
                .TakeWhile(line => line.Trim().Length > 0)
                .Select(line => line.Split(new[] { ':' }, 2))
                .Where(p => p.Length == 2)
                .GroupBy(p => p[0].Trim())
                .ToDictionary(g => g.Key, g => g.First()[1].Trim());
            int Number(string key) => info.TryGetValue(key, out var v) ? Convert.ToInt32(v, v.StartsWith("0x") ? 16 : 10) : 0;

            // The EDX bits come only from flag names the kernel lists, so a bit the CPU sets but
            // /proc/cpuinfo omits stays 0, unlike WMI, which reads CPUID itself.
            if (info.ContainsKey("flags"))
            {
                var flags = new HashSet<string>(info["flags"].Split(' '));
                uint edx = 0;
                for (var bit = 0; bit < 32; bit++)
                {
                    if (EdxFlags[bit].Length > 0 && flags.Contains(EdxFlags[bit])) edx |= 1u << bit;
                }
                int family = Number("cpu family"), model = Number("model");
                var eax = (family > 15 ? (family - 15) << 20 | 15 << 8 : family << 8) | (model >> 4) << 16 | (model & 15) << 4 | Number("stepping");
                return edx.ToString("X8") + eax.ToString("X8");
            }

            var midr = Number("CPU implementer") << 24 | Number("CPU variant") << 20 | Number("CPU architecture") << 16
                | Number("CPU part") << 4 | Number("CPU revision");
            return "00000000" + midr.ToString("X8");
        }
    }

    public class ManagementObjectCollection : IDisposable
    {
        private readonly IList<ManagementBaseObject> objects;

        internal ManagementObjectCollection(IList<ManagementBaseObject> objects)
        {
            this.objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator() => new ManagementObjectEnumerator(objects.GetEnumerator());

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator
        {
            private readonly IEnumerator<ManagementBaseObject> inner;

            internal ManagementObjectEnumerator(IEnumerator<ManagementBaseObject> inner)
            {
                this.inner = inner;
            }

            public ManagementBaseObject Current => inner.Current;
            public bool MoveNext() => inner.MoveNext();
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementBaseObject(string name, object value)
        {
            properties[name] = value;
        }

        /// <summary>
        /// A property other than ProcessorID throws KeyNotFoundException here, where WMI throws
        /// ManagementException.
        /// </summary>
        public object this[string propertyName] => properties[propertyName];
    }
}
