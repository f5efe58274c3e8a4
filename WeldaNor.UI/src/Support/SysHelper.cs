using Microsoft.Win32;
using System.Windows.Forms;

namespace WeldaNor.UI.Support
{
    public static class SysHelper
    {
        /// <summary>
        /// The current user's Run entry, which starts the program in the tray at sign-in.
        /// </summary>
        public static void CreateStartUpRegistry()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
            {
                key.SetValue(Application.ProductName, $"\"{Application.ExecutablePath}\" {Program.MinimizedArgument}");
            }
        }
    }
}
