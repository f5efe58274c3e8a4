/*
 * Maps an integer status code to its description for one office.
 */
using System;

namespace WeldaNor.DTO
{
    public class AppointmentStatusDTO
    {
        #region Properties
        public Guid OfficeId { get; set; }
        /// <summary>
        /// StatusCode is not nullable, so an unset value reads as 0.
        /// </summary>
        public int StatusCode { get; set; }
        public string Description { get; set; }
        #endregion
    }
}
