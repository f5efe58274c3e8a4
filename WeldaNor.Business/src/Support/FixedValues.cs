/*
 * Holds two referrer ids and a note marker as writable public static fields.
 */
namespace WeldaNor.Business.Support
{
    public static class FixedValues
    {
        public static int InternalDrReferrer = 2;
        public static int NonPersonReferrer = 555;
        public static string ESNonPersonNote = "nonp";
    }
}
