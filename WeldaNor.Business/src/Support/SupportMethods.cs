/*
 * Supplies the list of supported practice-management systems for display, tests a connection
 * string against the chosen one, and keeps a small XML settings file under the machine-wide
 * application data folder. The settings helpers depend on call order. CreateSettingsFolder must
 * run before CreateSettingsFile, and SaveSettingsToFile needs a file that already has an officekey
 * element. GetSettingsXml returns null until the file exists. Two process helpers start an
 * executable or a cmd.exe command and block until it exits.
 */
using WeldaNor.Business.DentalManagement;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace WeldaNor.Business.Support
{
    public static class SupportMethods
    {
        #region Public methods

        /// <summary>
        /// The list order sets the order shown to the user, and each Value is cast back to Enums.PMSIds
        /// by CheckConnection.
        /// </summary>
        public static DropBoxPMS[] GetSupportedSystems()
        {
            // A new array is built on every call, so a caller can change or sort it without
            // affecting other callers.
            return new DropBoxPMS[]
            {
                new DropBoxPMS { Text = "Dentrix G5/G6", Value = (int)Enums.PMSIds.DentrixG5_G6 },
                new DropBoxPMS { Text = "Dentrix G6.2 and above", Value = (int)Enums.PMSIds.DentrixG6_2 },
                new DropBoxPMS { Text = "Eaglesoft v17", Value = (int)Enums.PMSIds.EagleSoftv17 },
                new DropBoxPMS { Text = "Eaglesoft v18 and above", Value = (int)Enums.PMSIds.EagleSoftv18 },
                new DropBoxPMS { Text = "Open Dental", Value = (int)Enums.PMSIds.OpenDental },
            };
        }

        /// <summary>
        /// Returns true when the matching TestConnection call finishes without throwing, and false
        /// on any exception it raises. An id outside the listed systems skips every test and
        /// returns true.
        /// </summary>
        public static bool CheckConnection(int pmsId, string connectionString)
        {
            try
            {
                switch ((Enums.PMSIds)pmsId)
                {
                    case (Enums.PMSIds.DentrixG5_G6):
                    case (Enums.PMSIds.DentrixG6_2):
                        Dentrix.TestConnection(connectionString);
                        break;

                    case (Enums.PMSIds.EagleSoftv17):
                    case (Enums.PMSIds.EagleSoftv18):
                        EagleSoft.TestConnection(connectionString);
                        break;

                    case (Enums.PMSIds.OpenDental):
                        OpenDental.TestConnection(connectionString);
                        break;
                }

                return true;
            }
            catch (Exception)
            { 
                return false;
            }
        }

        /// <summary>
        /// Both paths are computed once, when the class is first used, and are shared by every
        /// settings method below.
        /// </summary>
        public static readonly string SettingsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ElriNix");
        public static readonly string SettingsFilePath = Path.Combine(SettingsFolderPath, "settings.xml");

        /// <summary>
        /// Returns null when the file does not exist. A file that exists but cannot be read or
        /// parsed raises the loader's exception to the caller.
        /// </summary>
        public static XDocument GetSettingsXml()
        {
            try
            {
                if (File.Exists(SettingsFilePath))
                {
                    return XDocument.Load(SettingsFilePath);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders, and repeated calls do nothing
        /// once the folder exists.
        /// </summary>
        public static void CreateSettingsFolder()
        {
            if (!Directory.Exists(SettingsFolderPath))
            {
                Directory.CreateDirectory(SettingsFolderPath);
            }
        }

        public static void CreateSettingsFile()
        {
            try
            {
                // The default template is written only when no file exists, so an existing file
                // and its saved keys are never overwritten. Save fails if the settings folder has
                // not been created.
                if (!File.Exists(SettingsFilePath))
                {
                    XElement xml = XElement.Parse(@"<?xml version=""1.0"" encoding=""utf-8""?>
                    <settings>
                        <officekey></officekey>
                        <firmkey></firmkey>
                        <excludeStudentProviders>false</excludeStudentProviders>
                        <enableScheduler>true</enableScheduler>
                        <scheduledDate>0 0 10 ? 1/1 TUE#3 *</scheduledDate>
                    </settings>");

                    xml.Save(SettingsFilePath);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void SaveSettingsToFile(string officeKey)
        {
            try
            {
                // Loads the whole file and writes it back, so every element other than officekey
                // keeps its value. If the file lacks an officekey element, FirstOrDefault returns
                // null and setting Value throws.
                XElement element = XElement.Load(SettingsFilePath);
                element.Elements("officekey").FirstOrDefault().Value = officeKey;
                element.Save(SettingsFilePath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool CheckSettingsFileAccess()
        {
            try
            {
                // A missing file counts as accessible, since nothing yet restricts it.
                if (!File.Exists(SettingsFilePath))
                {
                    return true;
                }
                else
                {
                    try
                    {
                        // Reading all lines checks read permission. Opening for write and closing
                        // at once checks write permission without changing the content, because
                        // OpenWrite does not truncate.
                        File.ReadAllLines(SettingsFilePath);
                        using (File.OpenWrite(SettingsFilePath))
                        {
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Only a permission denial is reported as false. Other errors, such as a
                        // file locked by another process, propagate to the caller.
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void OpenSettingsFolder()
        {
            // Opens the folder in Explorer and returns without waiting for the window.
            Process.Start("explorer.exe", SettingsFolderPath);
        }

        /// <summary>
        /// Blocks until the started program exits, then waits a further sleepTime milliseconds
        /// before returning its exit code. ExitCode is read before the using block disposes the
        /// process.
        /// </summary>
        public static int RunExeProcess(string filePath, int sleepTime)
        {
            using (Process p = new Process())
            {
                p.StartInfo.FileName = filePath;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                p.Start();
                p.WaitForExit();

                int exitCode = p.ExitCode;
                Thread.Sleep(sleepTime);
                return exitCode;
            }
        }

        public static void RunCommandProcess(string command)
        {
            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.FileName = "cmd.exe";
            processInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // The command text is passed to cmd.exe unchanged as its arguments. The method waits
            // for cmd.exe to exit but does not return its exit code.
            processInfo.Arguments = command;

            using (Process process = Process.Start(processInfo))
            {
                process.WaitForExit();
            }
        }

        #endregion
    }
}
