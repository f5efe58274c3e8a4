/*
 * Gives the fee for one procedure code within a named fee schedule of an office. Amount is
 * required, while the created date may be null.
 */
using System;

namespace WeldaNor.DTO
{
    public class FeeScheduleDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string Name { get; set; }
        public string ProcCode { get; set; }
        public decimal Amount { get; set; }
        public DateTime? CreatedDate { get; set; }
        #endregion
    }
}
