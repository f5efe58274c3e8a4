/*
 * Main window of a tray-resident WinForms app. The constructor builds a tray icon with an Exit
 * item and adds a database logging target. OnLoad shows a splash screen unless the app started
 * minimized, runs initialization that picks the first view, and registers or stops scheduled jobs
 * depending on the client's disabled state and the scheduler flag. It then shows that view and
 * offers an update. Views are created once per enum value, cached in the controls dictionary, and
 * docked to fill the form. The public methods marshal onto the UI thread with Invoke when called
 * from another thread.
 */
using BusinessSupportMethods = WeldaNor.Business.Support.SupportMethods;
using static WeldaNor.Business.Support.Enums;
using WeldaNor.UI.Properties;
using WeldaNor.UI.Quartz;
using WeldaNor.UI.Support;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WeldaNor.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each delegate matches the method that uses it, so that method can re-invoke itself on
        /// the UI thread.
        /// </summary>
        private delegate void ShowAnotherFormDelegate<T>() where T : Form, new();
        private delegate void ShowMessageBoxDelegate(string message);
        private delegate void BringFormToFrontDelegate<T>(T form) where T : Form;
        private delegate void ChangeUIControlDelegate(ControlsEnum control);

        /// <summary>
        /// Caches one control instance per view, so switching back reuses the same control and
        /// keeps its state.
        /// </summary>
        public readonly IDictionary<ControlsEnum, Control> controls;
        /// <summary>
        /// Static fields are reassigned by every MainForm constructed, so the tray icon and menu
        /// belong to the most recent instance.
        /// </summary>
        public static NotifyIcon notifyIcon;
        private static ContextMenu trayMenu;
        public MainForm()
        {
            InitializeComponent();

            trayMenu = new ContextMenu();
            trayMenu.MenuItems.Clear();
            trayMenu.MenuItems.Add("Exit", OnExit);

            notifyIcon = new NotifyIcon();
            // Loads the icon from the embedded resource at 40x40.
            notifyIcon.Icon = new Icon(Resources.refresh, 40, 40);
            notifyIcon.ContextMenu = trayMenu;
            notifyIcon.Text = Application.ProductName;
            notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            notifyIcon.Visible = true;

            // Adds the NLog database target in the constructor, before OnLoad runs its
            // initialization.
            SupportMethods.AddNlogDatabaseTarget();

            controls = new Dictionary<ControlsEnum, Control>();
        }

        /// <summary>
        /// The method is async void because it overrides a void method; each await returns control
        /// to the message loop until the update check or update finishes.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            using (var splashScreen = new SplashScreenLoad())
            {
                // A minimized start hides both the form and its taskbar entry and never shows the
                // splash, leaving only the tray icon visible.
                if (Program.startUpIsMinimized)
                {
                    Hide();
                    ShowInTaskbar = false;
                }
                else
                {
                    splashScreen.Show();
                    splashScreen.Refresh();
                }

                try
                {
                    var firstView = SupportMethods.InitializeDMUpload();

                    // A disabled client always starts on the main view, and any scheduled jobs are
                    // stopped rather than registered.
                    if (OfficeValues.ClientData is not null && OfficeValues.ClientData.IsDisabled)
                    {
                        firstView = ControlsEnum.MAIN_CONTROL;

                        if (OfficeValues.SchedulerEnabled)
                        {
                            Program.StopScheduledJobs();
                        }
                    }
                    else
                    {
                        // This inner try routes a job-registration failure to the advanced
                        // settings view, instead of the main-view fallback used by the outer
                        // catches.
                        try
                        {
                            if (OfficeValues.SchedulerEnabled)
                            {
                                SysHelper.CreateStartUpRegistry();
                                Program.RegisterScheduledJobs();
                            }

                        }
                        catch (Exception exc)
                        {
                            SupportMethods.LogError(exc);
                            MessageBox.Show("Something went wrong during registering scheduled uploads. Please check your settings.");
                            firstView = ControlsEnum.ADVANCED_SETTINGS_CONTROL;
                        }
                    }

                    ShowControl(firstView);

                    // The && short-circuits, so CheckForUpdateAsync is not called when startUpload
                    // is set.
                    if (!Program.startUpload && await SupportMethods.CheckForUpdateAsync())
                    {
                        var result = MessageBox.Show(this,
                            "A new version of DMUpload is available. Install it now?",
                            "Update Available",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk);

                        if (result == DialogResult.Yes)
                        {
                            // Hides the splash before the modal messages, because the update
                            // restarts the app.
                            splashScreen.Hide();
                            MessageBox.Show(this, ConstHelper.UpdateMessage);
                            await SupportMethods.ApplyPendingUpdateAndRestartAsync(false, false);
                            // Returning skips the final Hide, but the using block still disposes
                            // the splash screen.
                            return;                        }
                    }
                }
                catch(UnauthorizedAccessException)
                {
                    MessageBox.Show($"Current user does not have permission to read settings file; {BusinessSupportMethods.SettingsFilePath}");
                    ShowControl(ControlsEnum.MAIN_CONTROL);
                }
                catch (Exception exc)
                {
                    SupportMethods.LogError(exc);
                    MessageBox.Show("Something went wrong during initializing the Application.");
                    ShowControl(ControlsEnum.MAIN_CONTROL);
                }

                splashScreen.Hide();
            }
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Restores a form hidden to the tray by FormClosing or by a minimized start.
            Show(); //The form shows again
            Refresh();
            BringToFront();
            ShowInTaskbar = true; //Will again be visible in the taskbar
        }

        private void OnExit(object sender, EventArgs e)
        {
            notifyIcon.Dispose();
            trayMenu.Dispose();
            // Kill ends the process at once, so FormClosing, which would otherwise cancel a user
            // close, never runs.
            Process.GetCurrentProcess().Kill();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides to the tray and cancels. Other reasons, such as a Windows
            // shutdown, let the close proceed and hide the icon.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                notifyIcon.Visible = true;
                Hide();
                e.Cancel = true;
                return;
            }

            notifyIcon.Visible = false;
        }

        /// <summary>
        /// Invoke is synchronous, so a background caller blocks until the modal dialog is closed.
        /// </summary>
        public void ShowAnotherForm<T>() where T : Form, new()
        {
            if (InvokeRequired)
            {
                ShowAnotherFormDelegate<T> del = new ShowAnotherFormDelegate<T>(ShowAnotherForm<T>);
                Invoke(del);
            }
            else
            {
                // The using declaration disposes the dialog once ShowDialog returns.
                using var form = new T();
                form.Owner = this;
                form.ShowDialog();
            }
        }

        public void ShowMessageBox(string message)
        {
            if (InvokeRequired)
            {
                ShowMessageBoxDelegate del = new ShowMessageBoxDelegate(ShowMessageBox);
                Invoke(del, new object[] { message });
            }
            else
            {
                MessageBox.Show(this, message);
            }
        }

        /// <summary>
        /// Not thread-aware on its own; callers off the UI thread go through ChangeUIControl.
        /// Earlier controls stay parented to the form, and BringToFront places the requested one on
        /// top. The form is resized to the control's preferred size plus 20 width and 40 height, so
        /// a 300x250 control gives a 320x290 form.
        /// </summary>
        public void ShowControl(ControlsEnum control)
        {
            Control next;

            if (!controls.ContainsKey(control))
            {
                next = CreateControl(control);
                controls[control] = next;
            }
            else
            {
                next = controls[control];
            }

            next.Parent = this;
            next.Dock = DockStyle.Fill;

            this.Size = new Size(next.PreferredSize.Width + 20, next.PreferredSize.Height + 40);

            next.BringToFront();
            // Setting Visible to false and then true raises VisibleChanged even when the control
            // was already visible.
            next.Visible = false;
            next.Visible = true;
            next.Show();
        }
        
        /// <summary>
        /// Marshals onto the UI thread, then shows the given form and raises it above other
        /// windows.
        /// </summary>
        public void BringFormToFront<T>(T form) where T : Form
        {
            if (InvokeRequired)
            {
                BringFormToFrontDelegate<T> del = new BringFormToFrontDelegate<T>(BringFormToFront<T>);
                Invoke(del, new object[] { form });
            }
            else
            {
                form.Show();
                form.BringToFront();
            }
        }

        /// <summary>
        /// Thread-safe entry to ShowControl for code running off the UI thread.
        /// </summary>
        public void ChangeUIControl(ControlsEnum control)
        {
            if (InvokeRequired)
            {
                ChangeUIControlDelegate del = new ChangeUIControlDelegate(ChangeUIControl);
                Invoke(del, new object[] { control });
            }
            else
            {
                ShowControl(control);
            }
        }

        /// <summary>
        /// Returns a new instance for each known view; any other enum value yields null.
        /// </summary>
        private static Control CreateControl(ControlsEnum control)
        {
            switch (control)
            {
                case ControlsEnum.MAIN_CONTROL:
                    return new MainControl();
                case ControlsEnum.SETTINGS_CONTROL:
                    return new SettingsControl();
                case ControlsEnum.ADVANCED_SETTINGS_CONTROL:
                    return new AdvancedSettingsControl();
                default:
                    return null;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null if the designer created container-managed components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            SuspendLayout();
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 301);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "MainForm";
            Text = "DMUpload";
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            ResumeLayout(false);
        }



        #endregion


    }
}
