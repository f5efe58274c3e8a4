using System;
using System.Linq;
using System.Windows.Forms;
using WeldaNor.Business.Support;
using WeldaNor.UI.Support;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.UI
{
    /// <summary>
    /// The upload scheduler: on or off, and its monthly time (which week, weekday, hour and
    /// minute), kept in the settings file.
    /// </summary>
    public partial class AdvancedSettingsControl : UserControl
    {
        public AdvancedSettingsControl()
        {
            InitializeComponent();

            weekDropDown.Items.AddRange(SchedulerHelper.GetDayCountList().ToArray());
            dayDropDown.Items.AddRange(SchedulerHelper.GetDayList().ToArray());
            // Hour 0 is left out: its approval prompt, 30 minutes earlier, falls on the weekday
            // before in the same week count, a week off in a month that begins on the chosen day.
            hourDropDown.Items.AddRange(Enumerable.Range(1, 23).Select(h => (object)h.ToString()).ToArray());
            minuteDropDown.Items.AddRange(Enumerable.Range(0, 60).Select(m => (object)m.ToString()).ToArray());
        }

        /// <summary>
        /// Shows the saved schedule each time the screen is shown. The cron reads
        /// "0 minute hour ? 1/1 DAY#week *".
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
            {
                return;
            }

            try
            {
                schedulerCheckBox.Checked = OfficeHelper.IsSchedulerEnabled();
                var pattern = SchedulerHelper.ParseSchedulePattern(SchedulerHelper.GetScheduledDateExpression());
                var day = pattern[5].Split('#');
                weekDropDown.SelectedItem = SchedulerHelper.GetDayCountKey(day[1]);
                dayDropDown.SelectedItem = SchedulerHelper.GetDayKey(day[0]);
                hourDropDown.SelectedItem = pattern[2];
                minuteDropDown.SelectedItem = pattern[1];
            }
            catch (Exception ex)
            {
                ex.LogError("The saved schedule could not be read, please set it again.");
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                SchedulerHelper.UpdateSchedulerState(schedulerCheckBox.Checked);
                SchedulerHelper.SaveScheduledDateToFile(SchedulerHelper.PopulateCronSchedule(
                    hourDropDown.SelectedItem.ToString(),
                    minuteDropDown.SelectedItem.ToString(),
                    SchedulerHelper.GetDayCountValue(weekDropDown.SelectedItem.ToString()),
                    SchedulerHelper.GetDayValue(dayDropDown.SelectedItem.ToString())));
                OfficeValues.SchedulerEnabled = schedulerCheckBox.Checked;

                if (OfficeValues.SchedulerEnabled)
                {
                    SysHelper.CreateStartUpRegistry();
                    Program.RegisterScheduledJobs();
                }
                else
                {
                    Program.StopScheduledJobs();
                }

                MessageBox.Show("Scheduler settings are saved.");
            }
            catch (Exception ex)
            {
                ex.LogError("Something went wrong with saving the scheduler settings, please check them.");
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            Program.mainForm.ShowControl(ControlsEnum.SETTINGS_CONTROL);
        }
    }
}
