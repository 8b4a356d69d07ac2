/*
 * A code button whose lookup codes are a fixed list of three location codes, built on first read;
 * CodeButton.SetMetadata reads them through the overridden property.
 */
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Lookup;
using System.ComponentModel;

namespace SYDAFEN.Common.UI.Buttons
{
    public class LocationButton : CodeButton
    {
        private LookupCodes _lookupCodes;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override LookupCodes LookupCodes
        {
            get
            {
                // Built once on first read; later reads return the same instance.
                if (_lookupCodes == null)
                {
                    _lookupCodes = new LookupCodes();
                    var codes = new PageableList<Code>();

                    codes.Add(new Code { Description = "Location?", Value = "-", HotKey = "." });
                    codes.Add(new Code { Description = "Coast", Value = "C", HotKey = "C" });
                    codes.Add(new Code { Description = "Interior", Value = "I", HotKey = "I" });
                    _lookupCodes.Codes = codes;
                }

                return _lookupCodes;
            }
            // Assignments, including the lookup-cache result CodeButton.SetMetadata assigns, are
            // ignored, so the fixed list stays.
            set { }
        }
    }
}
