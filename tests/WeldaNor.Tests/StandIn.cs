using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace WeldaNor.Tests
{
    /// <summary>
    /// The stand-ins the tests talk to: the upload service's state file (the service itself is
    /// started by .ci/run or the start command).
    /// </summary>
    public static class StandIn
    {
        public static readonly Guid OfficeId = Guid.Parse("abe2a292-2c2d-4dd0-a22b-1fc6d2269a90");

        public static string StatePath => Environment.GetEnvironmentVariable("UPLOAD_SERVICE_STATE")
            ?? Path.Combine(Path.GetTempPath(), "weldanor-stubs", "upload-service.json");

        public static string Root
        {
            get
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Directory.Build.props"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        public static JObject State => JObject.Parse(File.ReadAllText(StatePath));

        /// <summary>Puts the upload service's state back to its seed.</summary>
        public static void ResetUploadService(Action<JObject> change = null)
        {
            var seed = JObject.Parse(File.ReadAllText(Path.Combine(Root, "stubs", "UploadService", "seed.json")));
            change?.Invoke(seed);
            File.WriteAllText(StatePath, seed.ToString());
        }

        public static JArray Records(string kind) =>
            (JArray)State["Records"]?[OfficeId.ToString()]?[kind] ?? new JArray();
    }
}
