/*
 * Sets the referred-by type codes on referral records in place for three source formats, using
 * constants from FixedValues.
 */
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using System.Collections.Generic;

namespace WeldaNor.Business.ReferralManagement
{
    public static class ReferralManager
    {
        #region Public methods

        public static void FillDXReferredByTypes(List<ReferralDTO> referralList)
        {
            foreach (ReferralDTO referral in referralList)
            {
                // Rows without the flag keep whatever PMReferredByType they already had.
                if (referral.NonPersonFlag)
                {
                    referral.PMReferredByType = FixedValues.NonPersonReferrer;
                }
            }
        }

        public static void FillESReferredByTypes(List<ReferralDTO> referralList)
        {
            foreach (ReferralDTO referral in referralList)
            {
                // The act type is cleared for every row, even those whose referred-by type is left
                // unchanged.
                referral.PMReferralActType = 0;

                // A provider id takes priority. Otherwise, a row with an OtherReferralID whose
                // note contains ESNonPersonNote, matched ignoring case, becomes a non-person
                // referrer. All other rows keep their type.
                if (!string.IsNullOrEmpty(referral.ProviderID))
                {
                    referral.PMReferredByType = FixedValues.InternalDrReferrer;
                }
                else if (referral.OtherReferralID != null && !string.IsNullOrEmpty(referral.Note) && referral.Note.IndexOf(FixedValues.ESNonPersonNote, System.StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    referral.PMReferredByType = FixedValues.NonPersonReferrer;
                }
            }
        }
    
        public static void ConvertRefTypesOD(List<ReferralDTO> referralList)
        {
            foreach (ReferralDTO referral in referralList)
            {
                // The old act type must be read before the next line clears it. Example: by-type 3
                // with act type 5 ends as by-type 5 and act type 0, while by-type 1 becomes
                // NonPersonReferrer.
                referral.PMReferredByType = referral.PMReferredByType == 1 ? FixedValues.NonPersonReferrer : referral.PMReferralActType;
                referral.PMReferralActType = 0;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Falls back to the text "Unknown" when the id has no entry.
        /// </summary>
        private static string GetReferralSource(Dictionary<int, string> referrerTypes, int RefID)
        {
            if (referrerTypes.ContainsKey(RefID))
            {
                return referrerTypes[RefID];
            }
            else 
            {
                return "Unknown";
            }
        }
        #endregion
    }
}
