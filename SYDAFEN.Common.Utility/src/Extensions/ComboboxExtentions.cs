/*
 * Pairs display text with an arbitrary value for a list entry; ToString returns the text.
 */
namespace SYDAFEN.Common.Utility.Extensions
{
    public class ComboboxExtentions
    {
        public string Text { get; set; }
        public object Value { get; set; }
        public override string ToString()
        {
            return Text;
        }
    }
}
