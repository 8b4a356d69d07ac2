/*
 * Extends the toggle button so its code list and hot-key map come from a LookupCodes object.
 * SetMetadata resolves that object from the metadata lookup cache when the metadata names a lookup
 * source. Remove drops one value and then copies both lists again, so the button stays in step
 * with its LookupCodes.
 */
using System.ComponentModel;
using SYDAFEN.Common.Utility.Enum;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.Common.UI.Buttons
{
    public class CodeButton : ToggleButton
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual LookupCodes LookupCodes { get; set; }

        public void Remove(string value)
        {
            LookupCodes.Remove(value);
            SetFromLookupCodes();
        }

        private void SetFromLookupCodes()
        {
            // Assigning Codes also clears the cached Descriptions in the base class, so the next
            // context menu is built from the new list.
            Codes = LookupCodes.Codes;
            HotKeyMap = LookupCodes.HotKeyMap;
        }

        public override void SetMetadata(ButtonMetadata metadata)
        {
            base.SetMetadata(metadata);
            if (metadata.LookupSource != null)
                LookupCodes = Injector.Resolve<IMetadataLookupCache>().Lookup(_Metadata);
            // Skipped while LookupCodes is null, which leaves Codes and HotKeyMap as they were.
            if (LookupCodes != null)
                SetFromLookupCodes();
        }

        /// <summary>
        /// Unlike the base Toggle, this sets only CodeText and the tool tip, and leaves Text to the
        /// CodeText setter.
        /// </summary>
        public override void Toggle()
        {
            if (UseCodeDescriptionForDisplay)
            {
                var code = NextDescription;
                CodeText = code.Value;
                SetToolTip(code.Description);
            }
            else
            {
                var code = NextCode;
                CodeText = code.Value;
                SetToolTip(code.Description);
            }
        }
    }
}
