/*
 * Holds one adjustment record for an office as plain settable properties. It links a provider, a
 * patient and a procedure code by string identifiers.
 */
using System;

namespace WeldaNor.DTO
{
    public class AdjustmentDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string PMProviderID { get; set; }
        public string PMPatientID { get; set; }
        public string ProcCode { get; set; }
        /// <summary>
        /// Amount and both dates are nullable, so a record can arrive without them, and readers
        /// must check HasValue first.
        /// </summary>
        public decimal? Amount { get; set; }
        public DateTime? AdjustmentDate { get; set; }
        public DateTime? PMCreatedDate { get; set; }
        public string OrderX { get; set; }
        public string Description { get; set; }
        public string Impacts { get; set; }
        public string ESType { get; set; }
        #endregion
    }
}
