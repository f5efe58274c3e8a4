/*
 * Wraps a single integer time block, and an unset instance holds 0.
 */
namespace WeldaNor.DTO
{
    public class TimeBlockDTO
    {
        #region Properties
        public int TimeBlock { get; set; }
        #endregion
    } 
}
