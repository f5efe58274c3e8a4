/*
 * Carries one procedure log entry for an office. It has string links to patient, treatment plan,
 * provider, guarantor and appointment, a procedure code, dates, and a set of nullable money and
 * status fields.
 */
using System;

namespace WeldaNor.DTO
{
    public class ProcLogDTO
    {
        #region Properties

        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string PMPatientID { get; set; }
        public string PMTreatPlanID { get; set; }

        public DateTime? ActionDate { get; set; }

        public DateTime? PMCreatedDate { get; set; }
        public string ProcCode { get; set; }
        public string PMProviderID { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// These fields end in Amount, while ProcedureDTO names the matching ones PrInsPaidAmt and
        /// ScInsPaidAmt, so a copy between the two by property name skips them.
        /// </summary>
        public decimal? PrInsPaidAmount { get; set; }
        public decimal? ScInsPaidAmount { get; set; }
        public decimal? PrPreAuthAmt { get; set; }
        /// <summary>
        /// The Sc pre-auth value is split into separate dollars and cents decimals, while
        /// PrPreAuthAmt is a single value.
        /// </summary>
        public decimal? ScPreAuthDollars { get; set; }
        public decimal? ScPreAuthCents { get; set; }
        public decimal? MaterialCost { get; set; }
        public decimal? LabExpense { get; set; }
        public int? AuthStatus { get; set; }
        public int? ChartStatus { get; set; }
        public string PMGuarantorID { get; set; }
        public decimal? Standard_Fee { get; set; }
        public string ProgLogClass { get; set; }
        /// <summary>
        /// ProcLogOrder and ProgLogClass have no counterpart in ProcedureDTO.
        /// </summary>
        public int? ProcLogOrder { get; set; }
        public string PMApptID { get; set; }
        public int? PMApptStatus { get; set; }
        public string PayType { get; set; }
        public string Description { get; set; }
        #endregion
    }
}
