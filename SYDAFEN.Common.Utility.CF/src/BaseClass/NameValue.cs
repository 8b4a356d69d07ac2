/*
 * Immutable pairing of a display name with an arbitrary value and an optional hot key. The
 * two-argument constructor leaves HotKey null.
 */
namespace SYDAFEN.Common.Utility.BaseClass
{
    public class NameValue
    {
        public NameValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public NameValue(string name, object value, string hotKey)
        {
            Name = name;
            Value = value;
            HotKey = hotKey;
        }

        public string HotKey { get; private set; }
        public string Name { get; private set; }
        public object Value { get; private set; }

    }
}
