/*
 * Describes one office's setup and sync state. It holds the connection string, owning client,
 * PMSID and PMSPath, flags for setup, registration and first pull, and the pull and upload dates
 * with the upload version.
 */
using System;

namespace WeldaNor.DTO
{
    public class OfficeDTO
    {
        #region Properties

        public Guid OfficeID { get; set; }
        /// <summary>
        /// LastDataPullDate is required and reads DateTime.MinValue until set.
        /// </summary>
        public DateTime LastDataPullDate { get; set; }
        public string ConnString { get; set; }
        public Guid ClientID { get; set; }
        public int? PMSID { get; set; }
        public string PMSPath { get; set; }
        public bool FirstDataPull { get; set; }
        public bool IsSetup { get; set; }
        public bool IsRegistered { get; set; }
        /// <summary>
        /// This flag is a nullable bool, so besides true and false it can be null when unset.
        /// </summary>
        public bool? NewDataAvaliable { get; set; }
        public DateTime? BillingStartDate { get; set; }
        public DateTime? DataUploadDate { get; set; }
        public string UploadVersion { get; set; }
        public bool Updated { get; set; }
        #endregion //Properties
    }
}
