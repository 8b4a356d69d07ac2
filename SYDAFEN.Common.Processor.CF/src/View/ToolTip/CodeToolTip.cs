/*
 * Formats a code value as tooltip text. With a lookup cache it shows the cached description for
 * short codes; otherwise it fills the value into its template.
 */
using SYDAFEN.Common.Domain.LookUp;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class CodeToolTip : TextToolTip
    {
        private readonly string _codeName;

        private readonly ILookupCache _lookupCache;

        public CodeToolTip(string codeName, ILookupCache lookupCache) : base("{0}")
        {
            _codeName = codeName;
            _lookupCache = lookupCache;
        }

        public CodeToolTip(string msgTemplate) : base(msgTemplate)
        {
        }

        public override string Text(object value, object context)
        {
            var text = (string) value;

            // A null cache or null value gives the template with ?. Under the first constructor's
            // {0} template, an 11-character value comes back unchanged.
            return _lookupCache == null || text == null
                ? string.Format(_Msg, "?")
                : text.Length <= 10
                    ? _lookupCache.Description(_codeName, text)
                    : string.Format(_Msg, text);
        }
    }
}
