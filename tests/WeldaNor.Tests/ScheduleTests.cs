/*
 * Checks the scheduled uploads: which Quartz jobs the program registers for the saved or the
 * delayed schedule, the approval prompt and its answers, and what one run of UploadJob does in
 * each office state. Jobs reads the registered triggers straight from the program's private
 * scheduler, and StartScheduled prepares StandIn and the local settings before each start.
 * Program.isAutoUploadConfirmed is the state these tests share with the program: a test sets it
 * before calling UploadJob.Execute directly, and the tests assert that a run clears it. After a
 * run the temporary delayed expression is cleared and the saved schedule is registered again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Quartz;
using Quartz.Impl.Matchers;
using WeldaNor.Business.Support;
using WeldaNor.UI;
using WeldaNor.UI.Jobs;
using Xunit;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.Tests
{
    [Collection("machine")]
    public class ScheduleTests
    {
        private const string Saved = "0 0 10 ? 1/1 TUE#3 *";

        /// <summary>The cron of each job the program has registered, by job.</summary>
        private static Dictionary<string, string> Jobs()
        {
            var scheduler = (IScheduler)typeof(Program).GetField("scheduler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (scheduler == null) return new Dictionary<string, string>();
            return scheduler.GetTriggerKeys(GroupMatcher<TriggerKey>.AnyGroup()).Result
                .Select(key => (ICronTrigger)scheduler.GetTrigger(key).Result)
                .ToDictionary(t => scheduler.GetJobDetail(t.JobKey).Result.JobType.Name, t => t.CronExpressionString);
        }

        /// <summary>
        /// With delayed set, a schedule moved by one day is written before the start, so the
        /// program registers the delayed jobs instead of the saved ones.
        /// </summary>
        private static Ui StartScheduled(Action<Newtonsoft.Json.Linq.JObject> change = null, bool delayed = false, string schedule = Saved)
        {
            StandIn.ResetUploadService(state => { StandIn.OpenDentalOffice(state); change?.Invoke(state); });
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: true, schedule: schedule);
            if (delayed) SchedulerHelper.CreateDelayedSchedule(1);
            return Ui.Start();
        }

        [Fact]
        public void TheProgramRegistersTheJobsOfTheScheduleInUse()
        {
            using (var ui = StartScheduled())
            {
                Assert.Equal(new Dictionary<string, string> { { "ApprovalJob", "0 30 9 ? 1/1 TUE#3 *" }, { "UploadJob", Saved } }, Jobs());
                // The Run key entry ends with the minimized argument, so the program starts hidden
                // when Windows starts.
                using (var run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
                    Assert.EndsWith("\" " + Program.MinimizedArgument, (string)run.GetValue("DMUpload"));
            }
            // With a 10:45 schedule and a one-day delay, both jobs become day-of-month crons for
            // the day after the next scheduled date: approval at 10:15 and upload at 10:45.
            var quarterToEleven = "0 45 10 ? 1/1 TUE#3 *";
            using (var ui = StartScheduled(delayed: true, schedule: quarterToEleven))
            {
                var day = SchedulerHelper.GetNextScheduledDate(quarterToEleven).AddDays(1).Day;
                Assert.Equal(new Dictionary<string, string> { { "ApprovalJob", $"0 15 10 {day} * ?" }, { "UploadJob", $"0 45 10 {day} * ?" } }, Jobs());
            }
            // Turning the scheduler off in the local settings leaves no jobs at all.
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            using (var ui = Ui.Start())
            {
                Assert.Empty(Jobs());
            }
        }

        [Fact]
        public void TheApprovalPromptShowsAtItsTimeAndOkConfirms()
        {
            // The upload is set 31 minutes ahead, so the approval job, which runs 30 minutes
            // earlier, fires about a minute from now; the wait allows up to 90 seconds.
            var upload = DateTime.Now.AddMinutes(31);
            using (var ui = StartScheduled(schedule: $"0 {upload.Minute} {upload.Hour} ? * *"))
            {
                StandIn.WaitFor(() => ui.Do(() => Application.OpenForms.OfType<ApprovalForm>().Any()), 90);
                var approval = ui.Do(() => Application.OpenForms.OfType<ApprovalForm>().Single());
                // The fixed date makes the expected text depend only on the hour and minute,
                // formatted the same way as in the prompt.
                Assert.Contains("at " + new DateTime(2000, 1, 1, upload.Hour, upload.Minute, 0).ToShortTimeString() + " today", ui.Do(() => Ui.Part<Label>(approval, "label1").Text));
                ui.Click(approval, "okButton");
                Assert.True(Program.isAutoUploadConfirmed);
            }
        }

        [Fact]
        public void ThePromptsOtherAnswersLeaveTheUploadUnconfirmed()
        {
            using (var ui = StartScheduled())
            {
                ApprovalForm Prompt()
                {
                    // Posted so the prompt opens without blocking the test, which then waits until
                    // it is listed among the open forms.
                    ui.Post(() => ui.Form.ShowAnotherForm<ApprovalForm>());
                    StandIn.WaitFor(() => ui.Do(() => Application.OpenForms.OfType<ApprovalForm>().Any()));
                    return ui.Do(() => Application.OpenForms.OfType<ApprovalForm>().Single());
                }

                var approval = Prompt();
                // The timer tick closes the prompt unanswered, and the test waits until the form
                // is disposed.
                ui.Call(approval, "Timer_Tick", null, EventArgs.Empty);
                StandIn.WaitFor(() => ui.Do(() => approval.IsDisposed));

                ui.Click(Prompt(), "modifyButton");
                Assert.Same(ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL), ui.Front);

                var next = SchedulerHelper.GetNextScheduledDate(Saved);
                // Delay makes a temporary expression whose next date is exactly one day after the
                // saved one, and the upload trigger is switched to it.
                ui.Click(Prompt(), "delayButton");
                var delayed = SchedulerHelper.GetTempScheduledDateExpression();
                Assert.Equal(next.AddDays(1), SchedulerHelper.GetNextScheduledDate(delayed));
                Assert.Equal(delayed, Jobs()["UploadJob"]);
                Assert.Same(ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL), ui.Front);
                // None of the three answers (timeout, modify or delay) confirms the upload.
                Assert.False(Program.isAutoUploadConfirmed);
            }
        }

        [Fact]
        public async Task AConfirmedUploadRunsUnattendedAndUsesUpTheDelayedSchedule()
        {
            using (var ui = StartScheduled(delayed: true))
            {
                // Hidden first, so the assertions show that a finished run brings the window back
                // on the main view.
                ui.Do(() => ui.Form.Hide());
                Program.isAutoUploadConfirmed = true;
                await new UploadJob().Execute(null);

                Assert.True(ui.Do(() => ui.Form.Visible));
                Assert.Same(ui.View<MainControl>(ControlsEnum.MAIN_CONTROL), ui.Front);
                Assert.Equal("NewDataAvailable", (string)StandIn.State["Outbox"].Single()["Kind"]);
                Assert.NotNull((DateTime?)StandIn.Office["DataUploadDate"]);
                Assert.Equal(5, StandIn.Records("PatientData").Count);
                Assert.False(Program.isAutoUploadConfirmed);
                // The run cleared the temporary expression and registered the saved schedule
                // again.
                Assert.Equal("", SchedulerHelper.GetTempScheduledDateExpression());
                Assert.Equal(Saved, Jobs()["UploadJob"]);
            }
        }

        /// <summary>
        /// An office whose practice database failed at the start opens on Settings; once the
        /// database answers, the confirmed upload runs.
        /// </summary>
        [Fact]
        public async Task AnOfficeThatFailedToConnectAtTheStartUploadsOnceItConnects()
        {
            // Changing "demo" to "gone" in the connection string breaks the database connection,
            // so the start ends on Settings.
            using (var ui = StartScheduled(state => state["Offices"][0]["ConnString"] = StandIn.OpenDentalConnection.Replace("demo", "gone")))
            {
                Assert.Same(ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL), ui.Front);
                // Restores a working office so that the run below can connect and upload.
                StandIn.ResetUploadService(StandIn.OpenDentalOffice);
                Program.isAutoUploadConfirmed = true;
                await new UploadJob().Execute(null);
                Assert.Equal("NewDataAvailable", (string)StandIn.State["Outbox"].Single()["Kind"]);
            }
        }

        [Fact]
        public async Task WithoutAConfirmationTheJobsStopAndNothingIsUploaded()
        {
            using (var ui = StartScheduled(delayed: true))
            {
                // The run is not awaited yet: while it is still unconfirmed the jobs are already
                // removed.
                var run = new UploadJob().Execute(null);
                Assert.Empty(Jobs());
                await run;
                Assert.Empty(StandIn.State["Outbox"]);
                // Once the run ends nothing was uploaded, the delay was used up, and the saved
                // schedule is back.
                Assert.Equal("", SchedulerHelper.GetTempScheduledDateExpression());
                Assert.Equal(Saved, Jobs()["UploadJob"]);
            }
        }

        /// <summary>
        /// A confirmed upload that found an update ends the program, and the update package starts
        /// it again to upload: that start uploads once.
        /// </summary>
        [Fact]
        public void AStartToUploadUploadsOnce()
        {
            // The scheduler is off, so only the upload argument can start this upload, and exactly
            // one NewDataAvailable entry follows.
            StandIn.ResetUploadService(StandIn.OpenDentalOffice);
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            using (var ui = Ui.Start(Program.UploadArgument))
            {
                ui.WaitForMessage("Upload has finished.");
                Assert.Equal(new[] { "NewDataAvailable" }, StandIn.State["Outbox"].Select(e => (string)e["Kind"]));
                Assert.Equal(5, StandIn.Records("PatientData").Count);
                Assert.False(Program.isAutoUploadConfirmed);
            }
        }

        [Fact]
        public async Task AnOfficeUploadedThisMonthIsSkipped()
        {
            // DataUploadDate is set to the current time in EST, so the confirmed run skips the
            // office and uploads nothing.
            using (var ui = StartScheduled(state => state["Offices"][0]["DataUploadDate"] = CommonMethods.ConvertToEST(DateTime.UtcNow)))
            {
                Program.isAutoUploadConfirmed = true;
                await new UploadJob().Execute(null);
                Assert.Empty(StandIn.State["Outbox"]);
                Assert.Empty(StandIn.Records("PatientData"));
            }
        }

        [Fact]
        public void AFailedScheduledUploadIsLoggedAndReported()
        {
            var logged = StandIn.LoggedErrors();
            using (var ui = StartScheduled())
            {
                Program.isAutoUploadConfirmed = true;
                // Waited on inside the lambda so that the recall table stays withheld until the
                // job has finished.
                StandIn.WithoutTable("recall", () => new UploadJob().Execute(null).Wait());
                StandIn.WaitFor(() => StandIn.State["Outbox"].Any(e => (string)e["Kind"] == "FailedUpload"));
                // A failed run still leaves the saved upload job registered.
                Assert.Equal(Saved, Jobs()["UploadJob"]);
                Assert.NotEqual(logged, StandIn.LoggedErrors());
            }
        }

        [Fact]
        public async Task AnOfficeDisabledAfterTheStartStopsTheJobs()
        {
            using (var ui = StartScheduled())
            {
                // Disabling the client after the start means the job finds it on its run; it then
                // removes the jobs, uploads nothing and shows the warning.
                StandIn.ResetUploadService(state => { StandIn.OpenDentalOffice(state); state["Clients"][0]["Settings"]["IsDisabled"] = true; });
                Program.isAutoUploadConfirmed = true;
                await new UploadJob().Execute(null);
                Assert.Empty(Jobs());
                Assert.Empty(StandIn.State["Outbox"]);
                var main = ui.View<MainControl>(ControlsEnum.MAIN_CONTROL);
                Assert.Equal("Your Office has been disabled!", ui.Do(() => Ui.Part<Label>(main, "warningLbl").Text));
            }

            using (var ui = StartScheduled())
            {
                Assert.NotEmpty(Jobs());
                // This time the disabled state is found by the upload button, which also removes
                // the jobs.
                StandIn.ResetUploadService(state => { StandIn.OpenDentalOffice(state); state["Clients"][0]["Settings"]["IsDisabled"] = true; });
                ui.Click(ui.View<MainControl>(ControlsEnum.MAIN_CONTROL), "uploadDataButton");
                ui.WaitForMessage("Your Office has been disabled!");
                Assert.Empty(Jobs());
                Assert.Empty(StandIn.State["Outbox"]);
            }
        }
    }
}
