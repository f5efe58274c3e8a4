/*
 * Normalizes patient records in place: it links each patient to an insurance carrier id, turns
 * text or numeric gender and status codes into numbers, and passes five dates through
 * CommonMethods.ValidateDate. Each public method walks the whole list and overwrites fields on the
 * same objects, so the caller's list holds the results and nothing is returned. ConvertESPatStatus
 * and ConvertODPatStatus both write PatStatus.
 */
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using System.Collections.Generic;

namespace WeldaNor.Business.PatientManagement
{
    public static class PatientManager
    {
        #region Public methods

        /// <summary>
        /// Extension method where the primary insurance id wins over the secondary, and a null or
        /// zero id counts as absent. Example: PMPInsID 7 with insuredList {7: 42} gives 42, while
        /// PMPInsID 0 and a PMSInsID of 9 that is not in the map gives -1.
        /// </summary>
        public static void FillInsuranceIds(this List<PatientDTO> patientList, Dictionary<int, int> insuredList)
        {
            foreach (PatientDTO patient in patientList)
            {
                // Reset to -1 first so a patient with neither id, or with an unmapped one, never
                // keeps an earlier value.
                patient.PMInsCarrierID = -1;

                if (patient.PMPInsID != null && patient.PMPInsID != 0)
                {
                    patient.PMInsCarrierID = GetInsuredID(insuredList, (int)patient.PMPInsID);
                }
                else if (patient.PMSInsID != null && patient.PMSInsID != 0)
                {
                    patient.PMInsCarrierID = GetInsuredID(insuredList, (int)patient.PMSInsID);
                }
            }
        }

        /// <summary>
        /// Only the exact uppercase strings "M" and "F" map to 1 and 2. Lowercase, other text and
        /// null all set Gender to null.
        /// </summary>
        public static void ConvertESGender(List<PatientDTO> patientList)
        {
            foreach (PatientDTO patient in patientList)
            {
                switch (patient.GenderString)
                {
                    case "M":
                        patient.Gender = 1;
                        break;
                    case "F":
                        patient.Gender = 2;
                        break;
                    default:
                        patient.Gender = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps "A" to 1 and "I" to 3. Anything else, including null or empty, becomes 2, so every
        /// patient leaves with a status.
        /// </summary>
        public static void ConvertESPatStatus(List<PatientDTO> patientList)
        {
            foreach (PatientDTO patient in patientList)
            {
                switch (patient.PatStatusString)
                {
                    case "A":
                        patient.PatStatus = 1;
                        break;
                    case "I":
                        patient.PatStatus = 3;
                        break;
                    default:
                        patient.PatStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Shifts codes 0 through 6 up by one, giving 1 through 7, and leaves values outside that
        /// range as they are. A second run on the same list shifts them again.
        /// </summary>
        public static void ConvertODPatStatus(List<PatientDTO> patientList)
        {
            foreach (PatientDTO patient in patientList)
            {
                switch (patient.PatStatus)
                {
                    case 0:
                        patient.PatStatus = 1;
                        break;
                    case 1:
                        patient.PatStatus = 2;
                        break;
                    case 2:
                        patient.PatStatus = 3;
                        break;
                    case 3:
                        patient.PatStatus = 4;
                        break;
                    case 4:
                        patient.PatStatus = 5;
                        break;
                    case 5:
                        patient.PatStatus = 6;
                        break;
                    case 6:
                        patient.PatStatus = 7;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Each of the five dates is replaced with ValidateDate's result. An exception from any
        /// call is rethrown, which leaves the patients before it already updated.
        /// </summary>
        public static void ValidatePatientDates(List<PatientDTO> patientList)
        {
            try
            {
                foreach (PatientDTO patient in patientList)
                {
                    patient.BirthDate = CommonMethods.ValidateDate(patient.BirthDate);
                    patient.ConsentDate = CommonMethods.ValidateDate(patient.ConsentDate);
                    patient.FirstVisitDate = CommonMethods.ValidateDate(patient.FirstVisitDate);
                    patient.LastVisitDate = CommonMethods.ValidateDate(patient.LastVisitDate);
                    patient.LastMissedApptDate = CommonMethods.ValidateDate(patient.LastMissedApptDate);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns the mapped carrier id for the given insurance id, or -1 when the map has no such
        /// key.
        /// </summary>
        private static int GetInsuredID(Dictionary<int, int> insuredList, int defid)
        {
            if (insuredList.ContainsKey(defid))
            {
                return insuredList[defid];
            }
            else
            {
                return -1;
            }

        }
        #endregion
    }
}
