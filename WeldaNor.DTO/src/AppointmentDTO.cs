/*
 * Describes one appointment for an office: who it is for, when it starts, how long it runs, its
 * status, and up to four procedure codes.
 */
using System;

namespace WeldaNor.DTO
{
    public class AppointmentDTO
    {
        #region Properties
        public Guid OfficeId { get; set; }
        public string PMID { get; set; }
        public string PMPatientID { get; set; }
        public string PMProviderID { get; set; }
        public string PMOperatoryID { get; set; }
        public DateTime? BrokenDate { get; set; }
        public DateTime? ApptDate { get; set; }
        /// <summary>
        /// The start time is split into a nullable date, hour and minute, so any part may be
        /// missing, and the reader has to combine them.
        /// </summary>
        public int? ApptHour { get; set; }
        public int? ApptMinute { get; set; }
        public int? ApptLength { get; set; }
        public decimal? ApptAmount { get; set; }
        public int ApptStatus { get; set; }
        public DateTime? PMCreatedDate { get; set; }
        public bool HygieneAppt { get; set; }
        public string ApptReason { get; set; }
        /// <summary>
        /// Procedure codes sit in four fixed slots rather than in a collection, so a fifth code has
        /// no place here.
        /// </summary>
        public string ProcCode1{ get; set; }
        public string ProcCode2 { get; set; }
        public string ProcCode3 { get; set; }
        public string ProcCode4 { get; set; }
        public string ConfirmationStatus { get; set; }
        public string ProviderHyg { get; set; }
        public string Pattern { get; set; }
        /// <summary>
        /// PatternDX is a raw byte array held as given, next to the string Pattern.
        /// </summary>
        public byte[] PatternDX { get; set; }
        public int? TimeUnit { get; set; }
        #endregion
    }
}
