/*
 * Pairs an office identifier with a data string, and this type fixes no format for its content.
 */
using System;

namespace WeldaNor.DTO
{
    public class UpdateOfficeDataDTO
    {
        #region Properties
        public Guid OfficeID { get; set; }
        public string DataString { get; set; }
        #endregion
    }
}
