using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Buttons
{
    public class CodeButton : ToggleButton
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual LookupCodes LookupCodes { get; set; }

        /// <summary>
        /// LookupCodes must be non-null; Codes and hot keys are re-read after removal so the toggle
        /// sequence drops the value.
        /// </summary>
        public void Remove(string value)
        {
            LookupCodes.Remove(value);
            SetFromLookupCodes();
        }

        private void SetFromLookupCodes()
        {
            Codes = LookupCodes.Codes;
            HotKeyMap = LookupCodes.HotKeyMap;
        }

        /// <summary>
        /// The button writes each change of its text to the source itself (see the Text and CodeText
        /// setters). Under Mono a binding also writes back, through the button's TextChanged, the value
        /// it has just set into the button (.NET's binding ignores the changes it makes itself), which
        /// reruns the source's setter, e.g. a tree's stance rules on its crown class. Under Mono the
        /// binding is therefore made to write nothing of its own.
        /// </summary>
        public override void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue)
        {
            if (!ControlExtension._IsMono)
                base.Bind(controlProperty, bindingSource, dataProperty, nullValue);
            else
                Bind(controlProperty, bindingSource, dataProperty, true, DataSourceUpdateMode.Never, nullValue);
        }

        public override void SetMetadata(ButtonMetadata metadata)
        {
            base.SetMetadata(metadata);

            // Lookup is keyed by the stored _Metadata set in base.SetMetadata, so the base call
            // must come first.
            if (metadata.LookupSource != null)
                LookupCodes = Injector.Resolve<IMetadataLookupCache>().Lookup(_Metadata);

            if (LookupCodes != null)
                SetFromLookupCodes();
        }

        /// <summary>Advances toggle to next state with appropriate text and tooltip</summary>
        public override void Toggle()
        {
            // Each press shows the next code or description and updates the tooltip to match its
            // description.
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
