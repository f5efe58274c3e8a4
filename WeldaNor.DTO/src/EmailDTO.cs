/*
 * Gathers a client name, upload version, firm email and firm identifier into one object for email
 * use.
 */
using System;

namespace WeldaNor.DTO
{
    public class EmailDTO
    {
        #region Properties
        public string ClientName { get; set; }
        public string UploadVersion { get; set; }
        public string FirmEmail { get; set; }
        public Guid FirmID { get; set; }
        #endregion
    }
}
