using WeldaNor.DTO;
using System.Collections.Generic;

namespace WeldaNor.Business.RecallTypeManagement
{
    public static class RecallTypeManager
    {
        #region Public methods

        /// <summary>
        /// IntervalInt packs four 8-bit fields, with day in the low byte, then week, month and
        /// year. The largest nonzero unit wins. For example, 0x00000600 gives Week 6. If all fields
        /// are zero, the result is Day 0.
        /// </summary>
        public static void ConvertIntervalOD(List<RecallTypeDTO> recallTypeList)
        {
            foreach (RecallTypeDTO recallType in recallTypeList)
            {
                System.Collections.Specialized.BitVector32 t = new System.Collections.Specialized.BitVector32(recallType.IntervalInt);

                System.Collections.Specialized.BitVector32.Section dayMask;
                System.Collections.Specialized.BitVector32.Section weekMask;
                System.Collections.Specialized.BitVector32.Section monMask;
                System.Collections.Specialized.BitVector32.Section yearMask;

                // Each section of max 255 takes 8 bits and chains after the previous one. Changing
                // a mask shifts every later field.
                dayMask = System.Collections.Specialized.BitVector32.CreateSection(255);
                weekMask = System.Collections.Specialized.BitVector32.CreateSection(255, dayMask);
                monMask = System.Collections.Specialized.BitVector32.CreateSection(255, weekMask);
                yearMask = System.Collections.Specialized.BitVector32.CreateSection(255, monMask);

                int dayValue = t[dayMask];
                int weekValue = t[weekMask];
                int monValue = t[monMask];
                int yearValue = t[yearMask];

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
