/*
 * Records one referral for an office: its type codes, source, date, the patient it concerns, a
 * note and related identifiers.
 */
using System;

namespace WeldaNor.DTO
{
    public class ReferralDTO
    {
        #region Properties

        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public int RefId { get; set; }
        public int? PMReferralActType { get; set; }
        public string Source { get; set; }
        public DateTime? ReferralDate { get; set; }
        public int? PMReferredByType { get; set; }
        /// <summary>
        /// PMPatientID is a nullable int here, while every other PMPatientID in these files is a
        /// string.
        /// </summary>
        public int? PMPatientID { get; set; }
        /// <summary>
        /// NonPersonFlag is false until set.
        /// </summary>
        public bool NonPersonFlag { get; set; }
        public string Note { get; set; }
        public int? OtherReferralID { get; set; }
        public string ProviderID { get; set; }
        #endregion //Properties
    }
}
