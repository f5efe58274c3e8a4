/*
 * Groups a client's settings, the same five fields ClientDTO holds, without the firm identifier,
 * client name or email. The two types share no base, so a copy between them must set each field.
 */
namespace WeldaNor.DTO
{
    public class ClientSettingsDTO
    {
        #region Properties
        public string FeeScheduleName { get; set; }
        public string RecareCodes { get; set; }
        public string ClinicID { get; set; }
        public bool UseApptReasons { get; set; }
        public bool IsDisabled { get; set; }
        #endregion
    }
}
