using System;
using System.IO;
using System.Windows.Forms;
using BusinessDentrixHelper = WeldaNor.Business.Support.DentrixHelper;
using BusinessSupportMethods = WeldaNor.Business.Support.SupportMethods;

namespace WeldaNor.UI.Support
{
    /// <summary>
    /// The Dentrix steps of the settings screen that need the user or the Dentrix install folder.
    /// </summary>
    public static class DentrixHelper
    {
        public const string G6_2KeyFileName = "mHbEYMPX.dtxkey";

        /// <summary>The install folder the user chose, when the registry names none.</summary>
        private static string chosenPath;

        /// <summary>
        /// Lets the user pick the Dentrix install folder; a folder holding Dentrix's data library
        /// goes into the path box.
        /// </summary>
        public static void GetDentrixPath(FolderBrowserDialog folderDialog, TextBox pathBox)
        {
            if (folderDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (!BusinessDentrixHelper.ValidateG5Path(folderDialog.SelectedPath))
            {
                MessageBox.Show("The selected folder is not a Dentrix folder, please select the folder Dentrix is installed in.");
                return;
            }
            chosenPath = folderDialog.SelectedPath;
            pathBox.Text = chosenPath;
        }

        /// <summary>
        /// Copies the Dentrix API key file that ships with the program to where the G6.2
        /// connection string is asked for. False when there is none.
        /// </summary>
        public static bool CopyDxG6_2Key()
        {
            try
            {
                BusinessSupportMethods.CreateSettingsFolder();
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, G6_2KeyFileName),
                    Path.Combine(BusinessSupportMethods.SettingsFolderPath, G6_2KeyFileName), true);
                return true;
            }
            catch (Exception ex)
            {
                DentrixDiagnostics.Exception("copy-key", ex);
                return false;
            }
        }

        /// <summary>
        /// Runs Dentrix's CreateUser tool from the install folder; true when it ends with success.
        /// </summary>
        public static bool RunDxCreateUser()
        {
            try
            {
                var folder = chosenPath ?? BusinessDentrixHelper.GetDentrixExePath();
                var exitCode = BusinessSupportMethods.RunExeProcess(Path.Combine(folder, "CreateUser.exe"), 1000);
                DentrixDiagnostics.Record("create-user.exit-code=" + exitCode);
                return exitCode == 0;
            }
            catch (Exception ex)
            {
                DentrixDiagnostics.Exception("create-user", ex);
                return false;
            }
        }
    }
}
