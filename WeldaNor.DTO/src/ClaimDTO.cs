/*
 * Holds a claim's estimated amount for one office and its sent date, which may be absent.
 */
using System;

namespace WeldaNor.DTO
{
    public class ClaimDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public DateTime? DateSent { get; set; }
        public decimal Estimated { get; set; }
        #endregion
    }
}
