/*
 * Rewrites each fee schedule's procedure code in place through CommonMethods.GetAdaCode and the
 * given code map, so callers see the changed objects in their own list.
 */
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using System.Collections.Generic;

namespace WeldaNor.Business.FeeScheduleManagement
{
    public static class FeeScheduleManager
    {
        #region Public methods

        public static void SetFeeScheduleAdaCodes(List<FeeScheduleDTO> feeScheduleList, Dictionary<string, string> adaCodes)
        {
            foreach (FeeScheduleDTO feeSchedule in feeScheduleList)
            {
                feeSchedule.ProcCode = CommonMethods.GetAdaCode(adaCodes, feeSchedule.ProcCode);
            }
        }

        #endregion
    }
}
