using WeldaNor.DTO;

namespace WeldaNor.UI
{
    /// <summary>
    /// The office, its client and the scheduler state as the screens and jobs see them, filled by
    /// SupportMethods.InitializeOfficeValues.
    /// </summary>
    public static class OfficeValues
    {
        public static OfficeDTO OfficeData { get; set; }
        public static ClientDTO ClientData { get; set; }
        public static bool SchedulerEnabled { get; set; }
    }
}
