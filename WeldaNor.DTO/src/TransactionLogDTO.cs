/*
 * Describes one transaction log entry for an office, with procedure, payment and adjustment fields
 * in one shape: codes, amounts, pay type, discount, adjustment type, impacts and statuses.
 */
using System;

namespace WeldaNor.DTO
{
    public class TransactionLogDTO
    {

        #region Properties
        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string PMPatientID { get; set; }
        public DateTime? ActionDate { get; set; }
        public DateTime? PMCreatedDate { get; set; }
        public string ProcCode { get; set; }
        public string PMProviderID { get; set; }
        public decimal? Amount { get; set; }
        public decimal? PrInsPaidAmount { get; set; }
        public decimal? ScInsPaidAmount { get; set; }
        public decimal? LabExpense { get; set; }
        public string PMGuarantorID { get; set; }
        public decimal? Standard_Fee { get; set; }
        public string PMApptID { get; set; }
        public int? PMApptStatus { get; set; }
        /// <summary>
        /// As in PaymentDTO, the pay type appears both as a nullable id and as text.
        /// </summary>
        public int? PayTypeID { get; set; }
        public string PayType { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// DetailStatus and ChartStatus are non-nullable ints, unlike the nullable ChartStatus of
        /// ProcLogDTO and ProcedureDTO, so a missing value here reads as 0.
        /// </summary>
        public int DetailStatus { get; set; }
        public decimal? DiscountAmount { get; set; }
        public int? AdjustmentType { get; set; }
        public string Type { get; set; }
        public string Impacts { get; set; }
        public string StatementNum { get; set; }
        public int ChartStatus { get; set; }
        #endregion
    }
}
