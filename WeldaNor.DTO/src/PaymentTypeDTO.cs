/*
 * Names one payment type for an office by identifier and description.
 */
using System;

namespace WeldaNor.DTO
{
    public class PaymentTypeDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string Description { get; set; }
        #endregion
    }
}
