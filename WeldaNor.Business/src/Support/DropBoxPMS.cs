/*
 * Holds one text and one integer value as a pair.
 */
namespace WeldaNor.Business.Support
{
    public class DropBoxPMS
    {
        public string Text { get; set; }
        public int Value { get; set; }
    }
}
