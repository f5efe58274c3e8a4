/*
 * Links a patient to a recall type for an office. The due date is required, and the previous and
 * created dates are optional.
 */
using System;

namespace WeldaNor.DTO
{
    public class RecallPatientDTO
    {
        #region Properties 

        public string PMPatientID { get; set; }
        public string PMRecallTypeID { get; set; }
        /// <summary>
        /// DueDate reads DateTime.MinValue until set.
        /// </summary>
        public DateTime DueDate { get; set; }
        public DateTime? DatePrevious { get; set; }
        public DateTime? CreatedDate { get; set; }
        public Guid OfficeID { get; set; }
        #endregion //Properties
    }
}
