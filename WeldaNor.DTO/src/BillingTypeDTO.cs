/*
 * Names one billing type for an office by identifier and description.
 */
using System;

namespace WeldaNor.DTO
{
    public class BillingTypeDTO
    {
        #region Properies

        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Defaults to the UTC time the object is built, so a caller that never sets it gets that
        /// moment rather than DateTime.MinValue.
        /// </summary>
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow;

        #endregion //Properties
    }
}
