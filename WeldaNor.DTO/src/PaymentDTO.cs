/*
 * Holds one payment for an office with nullable amount and dates. The pay type is stored both as
 * text and as a nullable numeric id, each set on its own.
 */
using System;

namespace WeldaNor.DTO
{
    public class PaymentDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public decimal? Amount { get; set; }
        public DateTime? PaymentDate { get; set; }
        public DateTime? PMCreatedDate { get; set; }
        public string PayType { get; set; }
        public int? PayTypeID { get; set; }
        public string PMProviderID { get; set; }
        #endregion
    }
}
