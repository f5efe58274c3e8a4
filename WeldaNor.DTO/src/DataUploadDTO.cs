/*
 * Pairs an office identifier with a raw byte array of upload data, held as given.
 */
using System;

namespace WeldaNor.DTO
{
    public class DataUploadDTO
    {
        #region Properties 

        public Guid OfficeID { get; set; }
        public byte[] DataArray { get; set; }
        #endregion
    }
}
