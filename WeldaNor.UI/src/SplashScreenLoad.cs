/*
 * Builds a borderless window, centered on screen and kept off the taskbar, whose only content is a
 * label filling its 300 by 100 client area with a centered loading message.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WeldaNor.UI
{
    /// <summary>
    /// Shown while the main form loads the office's settings.
    /// </summary>
    public class SplashScreenLoad : Form
    {
        public SplashScreenLoad()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 100);
            Controls.Add(new Label
            {
                Text = "DMUpload is loading...",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI", 11F)
            });
        }
    }
}
