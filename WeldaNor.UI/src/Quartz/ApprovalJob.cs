using System.Threading.Tasks;
using Quartz;

namespace WeldaNor.UI.Quartz
{
    /// <summary>
    /// Asks the user, 30 minutes before the scheduled upload, to approve it.
    /// </summary>
    public class ApprovalJob : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            Program.mainForm.ShowAnotherForm<ApprovalForm>();
            return Task.CompletedTask;
        }
    }
}
