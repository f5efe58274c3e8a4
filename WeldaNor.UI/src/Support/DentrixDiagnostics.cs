using NLog;

namespace WeldaNor.UI.Support
{
    /// <summary>
    /// The steps of a Dentrix setup, kept in the log.
    /// </summary>
    public static class DentrixDiagnostics
    {
        private static readonly Logger logger = LogManager.GetLogger("DentrixDiagnostics");

        public static void Record(string entry)
        {
            logger.Info(entry);
        }

        public static void Exception(string step, System.Exception exception)
        {
            logger.Error(exception, step);
        }
    }
}
