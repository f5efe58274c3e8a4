/*
 * Describes one procedure for an office with most of ProcLogDTO's links, money and status fields.
 * It is dated by ProcDate instead of ActionDate, and it adds a statement number and a status text.
 */
using System;

namespace WeldaNor.DTO
{
    public class ProcedureDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string PMPatientID { get; set; }
        public string PMTreatPlanID { get; set; }
        public DateTime? ProcDate { get; set; }
        public DateTime? PMCreatedDate { get; set; }
        public string ProcCode { get; set; }
        public string PMProviderID { get; set; }
        public decimal? Amount { get; set; }
        public decimal? PrInsPaidAmt { get; set; }
        public decimal? ScInsPaidAmt { get; set; }
        public decimal? PrPreAuthAmt { get; set; }
        /// <summary>
        /// ScPreAuthDollars and ScPreAuthCents are separate nullable decimals, so any combined
        /// value must be built by the reader.
        /// </summary>
        public decimal? ScPreAuthDollars { get; set; }
        public decimal? ScPreAuthCents { get; set; }
        public decimal? MaterialCost { get; set; }
        public decimal? LabExpense { get; set; }
        public int? AuthStatus { get; set; }
        public int? ChartStatus { get; set; }
        public string PMGuarantorID { get; set; }
        public decimal? Standard_Fee { get; set; }
        public string PMApptID { get; set; }
        public int? PMApptStatus { get; set; }
        public string StatementNum { get; set; }
        /// <summary>
        /// Status is text, while AuthStatus and ChartStatus above are nullable ints.
        /// </summary>
        public string Status { get; set; }
        #endregion
    }
}
