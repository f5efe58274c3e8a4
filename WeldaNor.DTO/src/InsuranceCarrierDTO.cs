/*
 * Describes an insurance carrier for an office by carrier, group and employer names, plus a fee
 * schedule number. Unlike every other PMID in these files, this PMID is an int.
 */
using System;

namespace WeldaNor.DTO
{
    public class InsuranceCarrierDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public int PMID { get; set; }
        public string CarrierName { get; set; }
        public string GroupName { get; set; }
        public string EmployerName { get; set; }
        public int FeeScheduleId { get; set; }
        #endregion
    }
}
