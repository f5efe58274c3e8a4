/*
 * Unpacks a packed recall interval into a single unit name and count. The integer is read as four
 * 8-bit fields: days in the lowest byte, then weeks, months and years. The largest unit with a
 * non-zero count wins.
 */
using WeldaNor.DTO;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace WeldaNor.Business.RecallTypeManagement
{
    public static class RecallTypeManager
    {
        #region Public methods

        public static void ConvertIntervalOD(List<RecallTypeDTO> recallTypeList)
        {
            foreach (RecallTypeDTO recallType in recallTypeList)
            {
                BitVector32 interval = new BitVector32(recallType.IntervalInt);

                BitVector32.Section dayMask;
                BitVector32.Section weekMask;
                BitVector32.Section monMask;
                BitVector32.Section yearMask;

                // Each CreateSection(255) reserves 8 bits, and chaining each section after the
                // previous one stacks them at bits 0, 8, 16 and 24. Example: IntervalInt 393216 (6
                // << 16) yields month 6, so the result is Month, 6. If the year field were also 1,
                // only Year, 1 would be kept.
                dayMask = BitVector32.CreateSection(255);
                weekMask = BitVector32.CreateSection(255, dayMask);
                monMask = BitVector32.CreateSection(255, weekMask);
                yearMask = BitVector32.CreateSection(255, monMask);

                int dayValue = interval[dayMask];
                int weekValue = interval[weekMask];
                int monValue = interval[monMask];
                int yearValue = interval[yearMask];

                if (yearValue > 0)
                {
                    recallType.IntervalType = "Year";
                    recallType.IntervalValue = yearValue;
                }
                else if (monValue > 0)
                {
                    recallType.IntervalType = "Month";
                    recallType.IntervalValue = monValue;
                }
                else if (weekValue > 0)
                {
                    recallType.IntervalType = "Week";
                    recallType.IntervalValue = weekValue;
                }
                else
                {
                    recallType.IntervalType = "Day";
                    recallType.IntervalValue = dayValue;
                }
            }
        }

        #endregion
    }
}
