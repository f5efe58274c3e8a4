/*
 * Holds the current office's settings in static properties that any code can read or overwrite;
 * the two start dates are kept as strings.
 */
using System;

namespace WeldaNor.Business.Support
{
    public static class OfficeValues
    {
        public static Guid OfficeID { get; set; }
        public static string ClinicID { get; set; }
        public static string ExtractionStartDate { get; set; }
        public static string AppointmentStartDate { get; set; }
        public static string ConnectionString { get; set; }
        public static string FeeScheduleName { get; set; }
        public static int PMSID { get; set; }
        public static bool UseApptReasons { get; set; }
    }
}
