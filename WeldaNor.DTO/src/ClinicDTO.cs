/*
 * Wraps a single clinic number, and an unset instance holds 0.
 */
namespace WeldaNor.DTO
{
    public class ClinicDTO
    {
        #region Properties
        public int ClinicNumber { get; set; }
        #endregion
    }
}
