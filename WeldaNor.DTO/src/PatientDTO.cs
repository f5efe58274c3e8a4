/*
 * Describes one patient of an office. It holds links to chart, insurance, provider and guarantor,
 * optional visit and other dates, numeric gender and status codes, and name, clinic and text forms
 * of those codes.
 */
using System;

namespace WeldaNor.DTO
{
    public class PatientDTO
    {
        #region Properties

        public Guid OfficeID { get; set; }
        public string PMID { get; set; }
        public string ChartNum { get; set; }
        /// <summary>
        /// The three insurance links are nullable ints, while the provider and guarantor links are
        /// strings.
        /// </summary>
        public int? PMPInsID { get; set; }
        public int? PMSInsID { get; set; }
        public int? PMInsCarrierID { get; set; }
        public string PMProviderID { get; set; }
        public string PMGuarantorID { get; set; }
        public DateTime? BirthDate { get; set; }
        public DateTime? ConsentDate { get; set; }
        /// <summary>
        /// Gender and PatStatus hold numbers, and GenderString and PatStatusString hold text;
        /// nothing here keeps the two in step.
        /// </summary>
        public int? Gender { get; set; }
        public int? PatStatus { get; set; }
        public DateTime? FirstVisitDate { get; set; }
        public DateTime? LastVisitDate { get; set; }
        public DateTime? LastMissedApptDate { get; set; }
        #region New Fields Added 09/14/19
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string GenderString { get; set; }
        public string PatStatusString { get; set; }
        public string ClinicID { get; set; }
        #endregion
        #endregion //Properties
    }
}
