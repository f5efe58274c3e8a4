/*
 * Holds one insurance payment for an office with a nullable Amount and two required paid amounts,
 * PrInsPaidAmount and ScInsPaidAmount.
 */
using System;

namespace WeldaNor.DTO
{
    public class InsurancePaymentDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public decimal? Amount { get; set; }
        public decimal PrInsPaidAmount { get; set; }
        public decimal ScInsPaidAmount { get; set; }
        /// <summary>
        /// PaymentDate is not nullable and reads DateTime.MinValue until set, while PMCreatedDate
        /// may be null.
        /// </summary>
        public DateTime PaymentDate { get; set; }
        public DateTime? PMCreatedDate { get; set; }
        public string PMProviderID { get; set; }
        #endregion
    }
}
