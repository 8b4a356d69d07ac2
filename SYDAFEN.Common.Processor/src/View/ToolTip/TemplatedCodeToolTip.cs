/*
 * Tooltip base that describes a code value through a template filled with the code-name header,
 * the value and its lookup description. The lookup cache is resolved from the injector on first
 * use and then kept in a field, and because the constructor is protected, only subclasses can
 * create it.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class TemplatedCodeToolTip : TextToolTip
    {
        private const string _NOT_FOUND = "Not Found";
        private readonly string _codeName;
        private ILookupCache _lookupCache;

        protected TemplatedCodeToolTip(string msgTemplate, string codeName)
            : base(msgTemplate)
        {
            _codeName = codeName;
        }

        private ILookupCache LookupCache => _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());

        private string Description(string controlText)
        {
            var desc = LookupCache.Description(_codeName, controlText);
            if (string.IsNullOrEmpty(desc))
                desc = _NOT_FOUND;
            return desc;
        }

        public override string Text(object value, object context)
        {
            var header = _codeName.BlankSeparated(false);
            var controlText = (string) value;
            var msg = string.IsNullOrEmpty(controlText)
                ? string.Format("Select a {0}.", header)
                : string.Format(_Msg, header, controlText,
                    controlText.Length <= 10 ? Description(controlText) : _NOT_FOUND);
            // The result always ends in a period: with the generic template, value AB and
            // description Alpha give "... Value:AB Desc.:Alpha.".
            if (!string.IsNullOrEmpty(msg) && msg[msg.Length - 1] != '.')
                msg += ".";
            return msg;
        }
    }
}
