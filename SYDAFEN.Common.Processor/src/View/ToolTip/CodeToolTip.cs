/*
 * Tooltip that turns a code value into its lookup-cache description, falling back to a format
 * template.
 */
using SYDAFEN.Common.Domain.LookUp;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class CodeToolTip : TextToolTip
    {
        private readonly string _codeName;
        private readonly ILookupCache _lookupCache;

        public CodeToolTip(string codeName, ILookupCache lookupCache)
            : base(null)
        {
            _codeName = codeName;
            _lookupCache = lookupCache;
        }

        public CodeToolTip(string msgTemplate)
            : base(msgTemplate)
        {
        }

        public override string Text(object value, object context)
        {
            var control = (string) value;
            // With no cache, as after the template-only constructor, or with a null value, the
            // tooltip shows "?".
            if (_lookupCache == null || control == null)
                return string.Format(_Msg ?? "{0}", "?");
            // Values over ten characters skip the lookup; with no template, such a value is
            // returned as is.
            return control.Length > 10 ? string.Format(_Msg ?? "{0}", control) : _lookupCache.Description(_codeName, control);
        }
    }
}
