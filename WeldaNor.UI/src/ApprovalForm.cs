using WeldaNor.Business.Support;
using System;
using System.Windows.Forms;
using WeldaNor.UI.Support;

namespace WeldaNor.UI
{
    /// <summary>   Form for showing upload alert. </summary>
    public partial class ApprovalForm : System.Windows.Forms.Form
    {
        /// <summary>   The timer. </summary>
        private static System.Windows.Forms.Timer timer;

        /// <summary>
        /// Initializes a new instance of the ApprovalForm class from scratch.
        /// </summary>
        public ApprovalForm()
        {
            InitializeComponent();
            // Replaces the designer's placeholder text, so the time shown always comes from the
            // scheduler rather than a fixed "30 minutes".
            label1.Text = string.Format("Apparently you have not yet uploaded your ElriNix data from last month. The automatic Scheduler is set to do the upload for you at {0} today",
                SchedulerHelper.GetScheduledTime());
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(Timer_Tick);
            // 29 × 60 × 1000 = 1,740,000 ms. The dialog closes on its own after 29 minutes.
            timer.Interval = 1740000;// 29 mins
            timer.Start();
        }

        /// <summary>   Timer tick. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stopped before closing so that no second tick fires while the form is closing.
            timer.Stop();
            Close();
        }

        /// <summary>   OK button click. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Only OK sets this flag. The timeout, delay and modify paths leave it as it was.
            Program.isAutoUploadConfirmed = true;
            timer.Stop();
            Close();
        }

        /// <summary>   Delay button click. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void delayButton_Click(object sender, EventArgs e)
        {
            try
            {
                timer.Stop();
                // Any exception from delayJob ends up in the catch below.
                delayJob();
            }
            catch (Exception ex)
            {
                ex.LogError();
                // On failure the dialog still closes and opens Settings, so the user can change
                // the schedule by hand.
                MessageBox.Show("Something went wrong with delaying the schedule, please change your schedule from settings.");
                Close();
                Program.mainForm.ShowControl(WeldaNor.Business.Support.Enums.ControlsEnum.SETTINGS_CONTROL);
                Program.mainForm.Show();
                Program.mainForm.WindowState = FormWindowState.Normal;
            }
        }


        /// <summary>   Delay job. </summary>
        private void delayJob()
        {
            try
            {
                SchedulerHelper.CreateDelayedSchedule(1);
                // Runs only if CreateDelayedSchedule did not throw.
                Program.RegisterScheduledJobs();
                Close();
                Program.mainForm.ShowControl(WeldaNor.Business.Support.Enums.ControlsEnum.SETTINGS_CONTROL);
                Program.mainForm.Show();
                Program.mainForm.WindowState = FormWindowState.Normal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>   Modify button click. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void modifyButton_Click(object sender, EventArgs e)
        {
            timer.Stop();
            Close();
            Program.mainForm.ShowControl(WeldaNor.Business.Support.Enums.ControlsEnum.SETTINGS_CONTROL);
            Program.mainForm.Show();
            // Setting Normal restores the main window if it was minimized.
            Program.mainForm.WindowState = FormWindowState.Normal;
        }

        #region Procedures

        /// <summary>
        /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to releases only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The timer is static, but it is disposed together with this form.
                timer.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Procedures
    }
}
