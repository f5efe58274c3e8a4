using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using NLog;
using NLog.Config;
using NLog.Targets;
using WeldaNor.Business;
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using static WeldaNor.Business.Support.Enums;
using BusinessSupportMethods = WeldaNor.Business.Support.SupportMethods;

namespace WeldaNor.UI.Support
{
    public static class SupportMethods
    {
        private static readonly Logger logger = LogManager.GetLogger("DMUpload");

        /// <summary>
        /// Checks the settings file, registers the upload service, loads the office named by the
        /// settings file's key and registers its dental system. Returns the first view.
        /// </summary>
        public static ControlsEnum InitializeDMUpload()
        {
            if (!BusinessSupportMethods.CheckSettingsFileAccess())
            {
                throw new UnauthorizedAccessException(BusinessSupportMethods.SettingsFilePath);
            }
            SchedulerHelper.ValidateSchedulerSettings();
            SchedulerHelper.ValidateSchedulerDateSettings();

            IoCContainer.RegisterServiceType();
            var firstView = InitializeOfficeValues(OfficeHelper.GetOfficeKey());

            if (OfficeValues.OfficeData?.PMSID != null)
            {
                IoCContainer.RegisterAllTypes(OfficeValues.OfficeData.PMSID.Value);
            }
            return firstView;
        }

        /// <summary>
        /// Reloads the office and its client from the upload service, and the scheduler state
        /// from the settings file. Returns the view the office's state calls for.
        /// </summary>
        public static ControlsEnum InitializeOfficeValues(string officeKey)
        {
            var officeValues = new OfficeValuesDTO();
            var view = OfficeHelper.InitializeOffice(officeKey, officeValues);
            OfficeValues.OfficeData = officeValues.OfficeData;
            OfficeValues.ClientData = officeValues.ClientData;
            OfficeValues.SchedulerEnabled = OfficeHelper.IsSchedulerEnabled();
            return view;
        }

        /// <summary>
        /// Logs the error; with a message, also shows it to the user.
        /// </summary>
        public static void LogError(this Exception exception, string message = null)
        {
            logger.Error(exception, message ?? exception.Message);
            if (message != null)
            {
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Sends errors to the log database (connection string "LogDatabase").
        /// </summary>
        public static void AddNlogDatabaseTarget()
        {
            var connection = ConfigurationManager.ConnectionStrings["LogDatabase"];
            if (connection == null)
            {
                return;
            }

            var target = new DatabaseTarget("logDatabase")
            {
                DBProvider = connection.ProviderName,
                ConnectionString = connection.ConnectionString,
                CommandText = "INSERT INTO Log (Logged, Level, Logger, Message, Exception, MachineName, AppVersion) VALUES (@logged, @level, @logger, @message, @exception, @machine, @version)"
            };
            target.Parameters.Add(new DatabaseParameterInfo("@logged", "${date}"));
            target.Parameters.Add(new DatabaseParameterInfo("@level", "${level}"));
            target.Parameters.Add(new DatabaseParameterInfo("@logger", "${logger}"));
            target.Parameters.Add(new DatabaseParameterInfo("@message", "${message}"));
            target.Parameters.Add(new DatabaseParameterInfo("@exception", "${exception:format=tostring}"));
            target.Parameters.Add(new DatabaseParameterInfo("@machine", "${machinename}"));
            target.Parameters.Add(new DatabaseParameterInfo("@version", GetCurrentApplicationVersion()));

            var config = LogManager.Configuration ?? new LoggingConfiguration();
            config.AddRule(LogLevel.Info, LogLevel.Fatal, target);
            LogManager.Configuration = config;
        }

        public static string GetCurrentApplicationVersion()
        {
            return typeof(SupportMethods).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The version as the upload service keeps it: major.minor.build, e.g. "1.0.0" for
        /// "1.0.0.0".
        /// </summary>
        public static string NormalizeUploadVersion(string version)
        {
            return Version.TryParse(version, out var parsed)
                ? new Version(parsed.Major, parsed.Minor, Math.Max(parsed.Build, 0)).ToString()
                : version;
        }

        /// <summary>
        /// The update location ("updateLocation", a URL or folder) publishes update.xml:
        /// &lt;update&gt;&lt;version&gt;…&lt;/version&gt;&lt;package&gt;…&lt;/package&gt;&lt;/update&gt;.
        /// </summary>
        private static async Task<XElement> GetPublishedUpdateAsync()
        {
            using (var client = new WebClient())
            {
                return XElement.Parse(await client.DownloadStringTaskAsync(UpdateLocationFile("update.xml")));
            }
        }

        private static Uri UpdateLocationFile(string name) => new Uri(new Uri(ConfigurationManager.AppSettings["updateLocation"]), name);

        /// <summary>
        /// True when the update location publishes a newer version than the running one. A
        /// location that cannot be read is logged and counts as no update.
        /// </summary>
        public static async Task<bool> CheckForUpdateAsync()
        {
            try
            {
                var published = Version.Parse((string)(await GetPublishedUpdateAsync()).Element("version"));
                return published > Version.Parse(GetCurrentApplicationVersion());
            }
            catch (Exception ex)
            {
                ex.LogError();
                return false;
            }
        }

        public static Task ApplyPendingUpdateAndRestartAsync(bool silentUpdate, bool saveBeforeExit)
        {
            return ApplyPendingUpdateAndRestartAsync(allowRelaunch: saveBeforeExit, showProgress: !silentUpdate, suppressErrorUI: silentUpdate);
        }

        /// <summary>
        /// Fetches the published package, starts it and ends the program. With allowRelaunch the
        /// package is told to start the program again, to upload, when it is done.
        /// </summary>
        public static async Task ApplyPendingUpdateAndRestartAsync(bool allowRelaunch = true, bool showProgress = false, bool suppressErrorUI = false)
        {
            try
            {
                if (showProgress)
                {
                    Program.mainForm.Cursor = Cursors.WaitCursor;
                }
                var update = await GetPublishedUpdateAsync();
                var package = Path.Combine(Path.GetTempPath(), (string)update.Element("package"));
                using (var client = new WebClient())
                {
                    await client.DownloadFileTaskAsync(UpdateLocationFile((string)update.Element("package")), package);
                }

                var arguments = allowRelaunch ? $"--relaunch \"{Application.ExecutablePath}\" {Program.UploadArgument}" : string.Empty;
                Process.Start(new ProcessStartInfo(package, arguments) { UseShellExecute = false });
                MainForm.notifyIcon.Dispose();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                if (Program.mainForm != null)
                {
                    Program.mainForm.Cursor = Cursors.Default;
                }
                ex.LogError(suppressErrorUI ? null : "The update could not be installed, please try again later.");
            }
        }
    }
}
