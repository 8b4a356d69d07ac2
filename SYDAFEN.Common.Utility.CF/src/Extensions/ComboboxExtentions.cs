/*
 * A text/value pair; ToString returns Text, so controls that display items through ToString show
 * it.
 */
using System;

namespace SYDAFEN.Common.Utility.Extensions
{
    public class ComboboxExtentions
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override String ToString()
        {
            return Text;
        }
    }
}
