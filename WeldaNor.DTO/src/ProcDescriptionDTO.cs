/*
 * Maps a service code to its description text for one office.
 */
using System;

namespace WeldaNor.DTO
{
    public class ProcDescriptionDTO
    {
        #region Properties 

        public Guid OfficeID { get; set; }
        public string ServiceCode { get; set; }
        public string Description { get; set; }
        #endregion //Properties
    }
}
