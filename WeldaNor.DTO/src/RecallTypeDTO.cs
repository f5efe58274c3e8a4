/*
 * Defines a recall type for an office with a description, an interval given as a value plus a type
 * string, and a separate IntervalInt; nothing here keeps these consistent.
 */
using System;

namespace WeldaNor.DTO
{
    public class RecallTypeDTO
    {
        #region Properties

        public string PMID { get; set; }
        public string Description { get; set; }
        public int IntervalValue { get; set; }
        public string IntervalType { get; set; }
        public Guid OfficeID { get; set; }
        public int IntervalInt { get; set; }

        #endregion //Properties
    }
}
