/*
 * Sets appointment links and chart status codes on procedure records in place. FillProcedureAppts
 * copies appointment ids keyed by procedure PMID. FillESChartStatus derives ChartStatus from a
 * one-letter Status through GetChartStatus. ConvertODChartStatus renumbers an existing small
 * ChartStatus into the larger code range. Each method changes only the objects in the given list
 * and returns nothing.
 */
using WeldaNor.DTO;
using System.Collections.Generic;

namespace WeldaNor.Business.ProcedureManagement
{
    public static class ProcedureManager
    {
        #region Public methods

        /// <summary>
        /// Procedures whose PMID has no entry keep their current PMApptID. The dictionary lookup
        /// needs a non-null PMID.
        /// </summary>
        public static void FillProcedureAppts(Dictionary<string, string> procAppts, List<ProcedureDTO> procedureList)
        {
            foreach (ProcedureDTO proc in procedureList)
            {
                if (procAppts.ContainsKey(proc.PMID))
                {
                    proc.PMApptID = procAppts[proc.PMID];
                }
            }
        }

        public static void FillESChartStatus(List<ProcedureDTO> procedureList)
        {
            foreach (ProcedureDTO proc in procedureList)
            {
                proc.ChartStatus = GetChartStatus(proc.Status);
            }
        }

        /// <summary>
        /// Renumbers 1 to 4 as 105, 102, 101 and 100. Any other value, including a code already
        /// converted, stays unchanged, so a second call changes nothing more.
        /// </summary>
        public static void ConvertODChartStatus(List<ProcedureDTO> procedureList)
        {
            foreach (ProcedureDTO proc in procedureList)
            {
                switch (proc.ChartStatus)
                {
                    case 1:
                        proc.ChartStatus = 105;
                        break;
                    case 2:
                        proc.ChartStatus = 102;
                        break;
                    case 3:
                        proc.ChartStatus = 101;
                        break;
                    case 4:
                        proc.ChartStatus = 100;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Unknown letters, lowercase letters and null all fall through to the starting value of 0.
        /// </summary>
        private static int GetChartStatus(string status)
        {
            int chartStatus = 0;
            switch (status)
            {
                case "P":
                    chartStatus = 105;
                    break;
                case "R":
                    chartStatus = 112;
                    break;
                case "A":
                    chartStatus = 990;
                    break;
                case "C":
                    chartStatus = 991;
                    break;
                case "W":
                    chartStatus = 992;
                    break;
                case "F":
                    chartStatus = 993;
                    break;
            }

            return chartStatus;
        }
        #endregion
    }
}
