using System;
using System.Linq;
using System.Windows.Forms;
using Quartz;
using Quartz.Impl;
using WeldaNor.Business.Support;
using WeldaNor.UI.Jobs;
using WeldaNor.UI.Quartz;

namespace WeldaNor.UI
{
    public static class Program
    {
        /// <summary>The command-line word that starts the program in the tray.</summary>
        public const string MinimizedArgument = "-minimized";
        /// <summary>The command-line word that starts the program to upload.</summary>
        public const string UploadArgument = "-upload";

        public static bool startUpIsMinimized;
        public static bool startUpload;
        /// <summary>
        /// Set by the approval prompt's OK, and by a start to upload, which follows a confirmed
        /// upload that restarted the program for an update; the next upload uses it up.
        /// </summary>
        public static bool isAutoUploadConfirmed;
        public static MainForm mainForm;

        private static IScheduler scheduler;

        [STAThread]
        public static void Main(string[] args)
        {
            startUpIsMinimized = args.Contains(MinimizedArgument, StringComparer.OrdinalIgnoreCase);
            startUpload = args.Contains(UploadArgument, StringComparer.OrdinalIgnoreCase);
            isAutoUploadConfirmed = startUpload;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            mainForm = new MainForm();
            if (startUpIsMinimized)
            {
                // Application.Run shows the form after its Load, so it is hidden again once shown.
                mainForm.Shown += (sender, e) => mainForm.Hide();
            }
            Application.Run(mainForm);
        }

        /// <summary>
        /// Registers the approval prompt 30 minutes before the schedule and the upload at the
        /// schedule itself. A temporary (delayed) schedule takes the saved one's place while it
        /// exists. Jobs registered before are stopped first.
        /// </summary>
        public static void RegisterScheduledJobs()
        {
            StopScheduledJobs();

            var schedule = SchedulerHelper.GetTempScheduledDateExpression();
            if (string.IsNullOrEmpty(schedule))
            {
                schedule = SchedulerHelper.GetScheduledDateExpression();
            }

            var newScheduler = new StdSchedulerFactory().GetScheduler().Result;
            newScheduler.ScheduleJob(JobBuilder.Create<ApprovalJob>().Build(),
                TriggerBuilder.Create().WithCronSchedule(SchedulerHelper.CreateApprovalDate(schedule)).Build()).Wait();
            newScheduler.ScheduleJob(JobBuilder.Create<UploadJob>().Build(),
                TriggerBuilder.Create().WithCronSchedule(schedule).Build()).Wait();
            newScheduler.Start().Wait();
            scheduler = newScheduler;
        }

        public static void StopScheduledJobs()
        {
            scheduler?.Shutdown().Wait();
            scheduler = null;
        }
    }
}
