/*
 * Stores one appointment reason text for an office, together with when it was last modified.
 */
using System;

namespace WeldaNor.DTO
{
    public class ApptReasonDTO
    {
        #region Properties
        public Guid OfficeId { get; set; }
        public string Reason { get; set; }
        public DateTime ModifiedDate { get; set; }
        #endregion
    }
}
