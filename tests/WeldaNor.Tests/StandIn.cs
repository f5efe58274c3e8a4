using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using WeldaNor.Business;
using WeldaNor.Business.ClientManagement;
using WeldaNor.Business.Support;
using WeldaNor.Business.UploadManagement;
using WeldaNor.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WeldaNor.Tests
{
    /// <summary>
    /// The stand-ins the tests talk to (started by stubs/with-standins.sh) and the machine's
    /// settings file, which the tests write and put back when they are done.
    /// </summary>
    public static class StandIn
    {
        public static readonly Guid OfficeId = Guid.Parse("abe2a292-2c2d-4dd0-a22b-1fc6d2269a90");
        public const string OpenDentalConnection = "server=localhost;userid=root;password=;database=demo";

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
        public static JObject Office => (JObject)State["Offices"][0];
        public static JObject Client => (JObject)State["Clients"][0]["Settings"];

        /// <summary>Puts the upload service's state back to its seed, then applies the change.</summary>
        public static void ResetUploadService(Action<JObject> change = null)
        {
            var seed = JObject.Parse(File.ReadAllText(Path.Combine(Root, "stubs", "UploadService", "seed.json")));
            change?.Invoke(seed);
            File.WriteAllText(StatePath, seed.ToString());
        }

        /// <summary>The seeded office, registered and set up for Open Dental.</summary>
        public static void OpenDentalOffice(JObject state)
        {
            var office = (JObject)state["Offices"][0];
            office["IsRegistered"] = true;
            office["IsSetup"] = true;
            office["PMSID"] = (int)Enums.PMSIds.OpenDental;
            office["ConnString"] = OpenDentalConnection;
        }

        /// <summary>
        /// Sets the seeded office up for the system and connection, then starts an upload through
        /// the adapter the program registers for it.
        /// </summary>
        public static Task<IDental> Adapter(Enums.PMSIds system, string connection, bool useApptReasons = true, string feeScheduleName = "")
        {
            ResetUploadService(state =>
            {
                OpenDentalOffice(state);
                state["Offices"][0]["PMSID"] = (int)system;
                state["Offices"][0]["ConnString"] = connection;
                state["Clients"][0]["Settings"]["UseApptReasons"] = useApptReasons;
                state["Clients"][0]["Settings"]["FeeScheduleName"] = feeScheduleName;
            });
            IoCContainer.RegisterAllTypes((int)system);
            var office = ClientManager.GetOfficeSettings(OfficeId.ToString());
            return UploadManager.InitializeUpload(office, ClientManager.GetClientSettings(office.ClientID));
        }

        public static JArray Records(string kind) =>
            (JArray)State["Records"]?[OfficeId.ToString()]?[kind] ?? new JArray();

        public static string Run(string command)
        {
            var process = Process.Start(new ProcessStartInfo("bash", "-c \"" + command.Replace("\"", "\\\"") + "\"")
                { RedirectStandardOutput = true, UseShellExecute = false });
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output.Trim();
        }

        /// <summary>Runs the action while the Open Dental database lacks the table.</summary>
        public static void WithoutTable(string table, Action action)
        {
            Run($"mysql -e 'rename table demo.{table} to demo.{table}_gone'");
            try { action(); }
            finally { Run($"mysql -e 'rename table demo.{table}_gone to demo.{table}'"); }
        }

        /// <summary>The upload service stand-in that stubs/with-standins.sh or StartUploadService started.</summary>
        private const string UploadServicePid = "/tmp/weldanor-stubs/upload-service.pid";

        public static void StopUploadService()
        {
            Run($"kill $(cat {UploadServicePid}) && while curl -s -o /dev/null http://127.0.0.1:8733/DMUploadService; do sleep 0.2; done");
        }

        public static void StartUploadService()
        {
            Run($"cd '{Root}' && (nohup mono stubs/UploadService/bin/Debug/UploadServiceStandIn.exe > /tmp/weldanor-stubs/upload-service.log 2>&1 & echo $! > {UploadServicePid}) && for i in $(seq 1 30); do curl -s -o /dev/null http://127.0.0.1:8733/DMUploadService && break; sleep 1; done");
        }

        /// <summary>How many errors the log database holds.</summary>
        public static string LoggedErrors() => Run("mysql -N -e 'select count(*) from dmupload_log.Log where Level = \"Error\"'");

        /// <summary>Writes the settings file as the program does, or removes it for null.</summary>
        public static void WriteSettings(string officeKey, bool schedulerEnabled = true, string schedule = "0 0 10 ? 1/1 TUE#3 *")
        {
            SupportMethods.CreateSettingsFolder();
            File.Delete(SupportMethods.SettingsFilePath);
            if (officeKey != null)
            {
                SupportMethods.CreateSettingsFile();
                SupportMethods.SaveSettingsToFile(officeKey);
                SchedulerHelper.UpdateSchedulerState(schedulerEnabled);
                SchedulerHelper.SaveScheduledDateToFile(schedule);
            }
        }

        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("Waited in vain");
                Thread.Sleep(100);
            }
        }
    }

    /// <summary>
    /// Keeps the machine's settings file as it was before the tests and puts it back after them.
    /// </summary>
    public class MachineFixture : IDisposable
    {
        private readonly string saved = File.Exists(SupportMethods.SettingsFilePath) ? File.ReadAllText(SupportMethods.SettingsFilePath) : null;

        public void Dispose()
        {
            if (saved != null) File.WriteAllText(SupportMethods.SettingsFilePath, saved);
            else File.Delete(SupportMethods.SettingsFilePath);
            StandIn.ResetUploadService();
        }
    }

    [CollectionDefinition("machine")]
    public class MachineCollection : ICollectionFixture<MachineFixture> { }
}
