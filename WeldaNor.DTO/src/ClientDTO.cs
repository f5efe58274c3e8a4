/*
 * Describes a client under a firm: its name and contact email, plus the same five settings fields
 * that ClientSettingsDTO carries.
 */
using System;

namespace WeldaNor.DTO
{
    public class ClientDTO
    {
        #region Properties

        public Guid FirmID { get; set; }
        public string ClientName { get; set; }
        public string FirmUserEmail { get; set; }
        public string FeeScheduleName { get; set; }
        public string RecareCodes { get; set; }
        public string ClinicID { get; set; }
        public bool UseApptReasons { get; set; }
        /// <summary>
        /// Like every bool here, IsDisabled is false until it is set.
        /// </summary>
        public bool IsDisabled { get; set; }
        #endregion
    }
}
