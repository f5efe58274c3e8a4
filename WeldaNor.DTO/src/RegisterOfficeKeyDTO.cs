/*
 * Carries an office identifier together with an Ip, a computer name and a ProcID, all as strings.
 */
using System;

namespace WeldaNor.DTO
{
    public class RegisterOfficeKeyDTO
    {
        #region Properties

        public Guid OfficeID { get; set; }
        public string Ip { get; set; }
        public string ComputerName { get; set; }
        public string ProcID { get; set; }

        #endregion
    }
}
