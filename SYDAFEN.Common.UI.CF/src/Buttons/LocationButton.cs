/*
 * Gives a CodeButton a fixed list of three codes: a placeholder with value "-" and hot key ".",
 * then Coast ("C") and Interior ("I"). The list is built on the first read of LookupCodes and then
 * reused from the field on every later read.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Images;
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Common.UI.Buttons
{
    public class LocationButton : CodeButton
    {
        private LookupCodes _lookupCodes;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override LookupCodes LookupCodes
        {
            get
            {
                if (_lookupCodes == null)
                {
                   _lookupCodes = new LookupCodes();
                   var codes = new PageableList<Utility.Lookup.Code>
                               {
                                   new Utility.Lookup.Code { Description = "Location?", Value = "-", HotKey = "." },
                                   new Utility.Lookup.Code { Description = "Coast", Value = "C", HotKey = "C" },
                                   new Utility.Lookup.Code { Description = "Interior", Value = "I", HotKey = "I" },
                               };
                    _lookupCodes.Codes = codes;
                }
                return _lookupCodes;
            }
            // The setter drops the value it is given, so no caller can replace the fixed list.
            set {}
        }
    }
}
