/*
 * Carries one row of receivable amounts for an office, keyed by guarantor and billing type. The
 * four amounts are nullable, so a missing figure stays distinct from zero.
 */
using System;

namespace WeldaNor.DTO
{
    public class ARDataDetailDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public int GuarantorID { get; set; }
        public int BillingType { get; set; }
        public decimal? Rec0Amount { get; set; }
        public decimal? Rec30Amount { get; set; }
        public decimal? Rec60Amount { get; set; }
        public decimal? Rec90Amount { get; set; }
        #endregion
    }
}
