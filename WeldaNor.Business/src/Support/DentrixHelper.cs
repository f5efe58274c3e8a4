/*
 * Reads the local Dentrix installation's settings and details of the machine it runs on. The
 * install path and server machine name come from the registry: the current user's hive first, then
 * the local machine's. The server name goes into the c-tree ODBC connection string for G5/G6.
 * ValidateG5Path checks a folder for the c-tree client DLL, GetProcessorID queries WMI, and
 * GetExternalIP reads a configured web page.
 */
using Microsoft.Win32;
using System;
using System.Configuration;
using System.IO;

using System.Management;
using System.Xml.Linq;

namespace WeldaNor.Business.Support
{
    public static class DentrixHelper
    {
        public static bool ValidateG5Path(string installPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(installPath))
                {
                    // The second check covers a path that already ends in a separator, where plain
                    // concatenation gives the right file name.
                    if (File.Exists(installPath + @"\Ctree.Data.SqlClient.dll"))
                        return true;
                    else if (File.Exists(installPath + @"Ctree.Data.SqlClient.dll"))
                        return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetDentrixExePath()
        {
            try
            {
                string keyValue = @"\Software\Dentrix Dental Systems, Inc.\Dentrix\General";
                object exePath = null;
                // Registry.GetValue returns null when the key is absent, and the "" default when
                // the key exists without EXEPATH; both cases move the lookup on to the local
                // machine hive.
                exePath = Registry.GetValue(Registry.CurrentUser.ToString() + keyValue, "EXEPATH", "");
                if (exePath == null || exePath.Equals(""))
                {
                    exePath = Registry.GetValue(Registry.LocalMachine.ToString() + keyValue, "EXEPATH", "");
                    if (exePath == null || exePath.Equals(""))
                    {
                        // Callers get an empty string, not null, when neither hive holds a path.
                        exePath = @"";
                    }
                }
                return exePath.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The WMI query runs outside the try, so a failure there propagates. A failure while
        /// reading returns null. On several processors, the last one's ID wins. The searcher and
        /// its results are released on return.
        /// </summary>
        public static string GetProcessorID()
        {
            using var oMoc = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            using var oMgmtObjCol = oMoc.Get();
            // With no processor objects the loop never runs and this empty string is returned,
            // unlike the null returned on a failure.
            var procId = "";

            try
            {
                foreach (var oMgmtObj in oMgmtObjCol)
                {
                    procId = oMgmtObj["ProcessorID"].ToString();
                }
                return procId;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the address-check page named in the config ("externalIPLocation") and takes the
        /// text after the last colon in its body element as the IP. Any network or parse failure
        /// returns null.
        /// </summary>
        public static string GetExternalIP()
        {
            XElement result = null;
            try
            {
                using (var wc = new System.Net.WebClient())
                    result = XElement.Parse(wc.DownloadString(ConfigurationManager.AppSettings["externalIPLocation"]));
                // The page must be well-formed XML with body directly under the root element.
                // Example: body text "Address: value " gives "value", because Trim removes the
                // space.
                var body = result.Element("body");
                var pos = body.Value.LastIndexOf(":") + 1;
                var ip = body.Value;
                ip = ip.Substring(pos, ip.Length - pos).Trim();
                return ip;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string GetConnectionString_G5_G6()
        {
            try
            {
                var hostName = GetDxServerMachine();
                // Port 6597 and database DentrixSQL are fixed; only the host varies, taken from
                // the registry or falling back to localhost.
                var connString = string.Format("UID=YOUR_UID;PWD=YOUR_PASSWORD;Database=DentrixSQL;host={0};DSN=c-treeACE ODBC Driver;port=6597", hostName);
                return connString;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static string GetDxServerMachine()
        {
            try
            {
                string keyValue = @"\Software\Dentrix Dental Systems, Inc.\Dentrix\General";
                object serverMachine = Registry.GetValue(Registry.CurrentUser.ToString() + keyValue, "ServerMachineName", "");
                if (serverMachine == null || string.IsNullOrWhiteSpace(serverMachine.ToString()))
                {
                    // A missing value in the local machine hive yields the "localhost" default,
                    // and a blank or whitespace-only name from either hive also falls back to
                    // localhost.
                    serverMachine = Registry.GetValue(Registry.LocalMachine.ToString() + keyValue, "ServerMachineName", "localhost");
                    if (serverMachine == null || string.IsNullOrWhiteSpace(serverMachine.ToString()))
                    {
                        serverMachine = "localhost";
                    }
                }
                return serverMachine.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
