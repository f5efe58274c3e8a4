/*
 * Defines the UI control names and the practice software ids that RegisterAllTypes casts its int
 * to when choosing an adapter.
 */
namespace WeldaNor.Business.Support
{
    public class Enums
    {
        public enum ControlsEnum
        {
            MAIN_CONTROL,
            SETTINGS_CONTROL,
            ADVANCED_SETTINGS_CONTROL
        }

        public enum PMSIds
        {
            /// <summary>
            /// Ids 2 and 7 both pick Dentrix, and ids 4 and 5 both pick EagleSoft.
            /// </summary>
            DentrixG5_G6 = 2,
            DentrixG6_2 = 7,
            EagleSoftv17 = 4,
            EagleSoftv18 = 5,
            OpenDental = 6,
        }
    }
}
