/*
 * Records a provider's time on an appointment for an office. The appointment date is optional and
 * the creation timestamp is required.
 */
using System;

namespace WeldaNor.DTO
{
    public class ApptProviderDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string PMProviderID { get; set; }
        public DateTime? ApptDate { get; set; }
        public int ProviderTime { get; set; }
        /// <summary>
        /// CreatedOn has no default, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        #endregion
    }
}
