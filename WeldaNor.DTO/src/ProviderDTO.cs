/*
 * Describes one provider of an office by identifier and first and last name. IsHygienist is false
 * until set.
 */
using System;

namespace WeldaNor.DTO
{
    public class ProviderDTO
    {
        #region Properties
        public Guid OfficeId { get; set; }
        public string PMID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsHygienist { get; set; }
        #endregion
    }
}
