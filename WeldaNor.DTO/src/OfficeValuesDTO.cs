/*
 * Bundles an office's data and its client's data into one object. Either reference may be null.
 */
namespace WeldaNor.DTO
{
    public class OfficeValuesDTO
    {
        #region Properties
        public OfficeDTO OfficeData { get; set; }
        public ClientDTO ClientData { get; set; }
        #endregion
    }
}
