using WeldaNor.Business.ClientManagement;
using WeldaNor.Business.Support;
using static WeldaNor.Business.Support.Enums;
using WeldaNor.UI.Support;
using SupportMethods = WeldaNor.UI.Support.SupportMethods;
using NLog;
using Quartz;
using System;
using System.Threading.Tasks;

namespace WeldaNor.UI.Jobs
{
    public class UploadJob : IJob
    {
        /// <summary>
        /// The UploadJob will trigger the UploadButton click event
        /// </summary>
        /// <param name="context"></param>
        public async Task Execute(IJobExecutionContext context)
        {
            try
            {
                // Prevent screen blocking
                if (!Program.isAutoUploadConfirmed)
                {
                    Program.StopScheduledJobs();
                    // Waits 65 seconds with the jobs stopped so this trigger can pass before the
                    // schedule is rebuilt, keeping it from firing again straight away.
                    await Task.Delay(65000);
                    if (SchedulerHelper.RemoveTempScheduleDate())
                        Program.RegisterScheduledJobs();
                    return;
                }
                // The confirmation is used up here, so each later trigger needs a new confirmation
                // before it uploads.
                Program.isAutoUploadConfirmed = false;

                // Skip if an upload has already been done this month.
                DateTime currentDate = CommonMethods.ConvertToEST(DateTime.UtcNow);
                if (OfficeValues.OfficeData.DataUploadDate.HasValue
                    && OfficeValues.OfficeData.DataUploadDate.Value.Month == currentDate.Month
                    && OfficeValues.OfficeData.DataUploadDate.Value.Year == currentDate.Year)
                {
                    if(SchedulerHelper.RemoveTempScheduleDate())
                        Program.RegisterScheduledJobs();
                    return;
                }

                // Background update check before upload
                if (await SupportMethods.CheckForUpdateAsync())
                {
                    // Returns without uploading because the update restarts the application, and
                    // the upload runs after the restart.
                    await SupportMethods.ApplyPendingUpdateAndRestartAsync(silentUpdate: false, saveBeforeExit: true);
                    return;
                }

                // Show the upload form, which its first showing creates
                Program.mainForm.ChangeUIControl(ControlsEnum.MAIN_CONTROL);

                // Get the upload form
                var uploadControl = Program.mainForm.controls[ControlsEnum.MAIN_CONTROL] as MainControl;
                
                // An upload that is already running is left alone, and the schedule is kept as it
                // is.
                if (uploadControl.isUploading)
                    return;

                // Moves the upload form to the front so the user can see an unattended upload once
                // it starts.
                Program.mainForm.BringFormToFront<MainForm>(Program.mainForm);

                // Double check that there haven't been any changes to the environment before continuing with the upload.
                ControlsEnum updatedView = SupportMethods.InitializeOfficeValues(OfficeValues.OfficeData.OfficeID.ToString());

                // Check again to see if the client is disabled
                if (OfficeValues.ClientData != null && OfficeValues.ClientData.IsDisabled)
                {
                    // A disabled client gets no further triggers, and the screen changes to the
                    // one that InitializeOfficeValues picked.
                    Program.StopScheduledJobs();
                    Program.mainForm.ChangeUIControl(updatedView);
                }
                else if (updatedView != ControlsEnum.MAIN_CONTROL)
                {
                    // Any screen other than the upload form means the settings are incomplete, so
                    // the upload waits until the user finishes them.
                    Program.mainForm.ShowMessageBox("Your settings have changed. Please complete your settings.");
                    Program.mainForm.ChangeUIControl(updatedView);
                }
                else
                {
                    // Click the upload button
                    await uploadControl.StartUpload();
                    if (SchedulerHelper.RemoveTempScheduleDate())
                        Program.RegisterScheduledJobs();
                }
            }
            catch (Exception e)
            {
                // The schedule is rebuilt before logging and emailing, so the job still runs again
                // if either of those throws. The email needs the client, which may not be loaded.
                if (SchedulerHelper.RemoveTempScheduleDate())
                    Program.RegisterScheduledJobs();
                SupportMethods.LogError(e);
                if (OfficeValues.ClientData != null)
                    ClientManager.SendFailedUploadEmail(OfficeValues.ClientData.ClientName, string.Empty, OfficeValues.ClientData.FirmUserEmail, OfficeValues.ClientData.FirmID);
            }
        }
    }
}
