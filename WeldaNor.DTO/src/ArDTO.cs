/*
 * Totals an office's receivables as four nullable amounts, plus a contract balance and an
 * insurance estimate. Any of these may be null when not supplied.
 */
using System;

namespace WeldaNor.DTO
{
    public class ArDTO
    {
        #region Properties 

        public Guid OfficeID { get; set; }
        public decimal? Aging0Amount { get; set; }
        public decimal? Aging30Amount { get; set; }
        public decimal? Aging60Amount { get; set; }
        public decimal? Aging90Amount { get; set; }
        public decimal? ContractBalance { get; set; }
        public decimal? EstInsurance { get; set; }
        #endregion
    }
}
