/*
 * Pairs a PMID with its procedure codes, held together in one string.
 */
namespace WeldaNor.DTO
{
    public class ProcedureApptDTO
    {
        #region Properties
        public string PMID { get; set; }
        public string ProcCodes { get; set; }

        #endregion
    }
}
