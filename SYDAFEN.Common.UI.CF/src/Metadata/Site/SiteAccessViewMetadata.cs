/*
 * Metadata for the Site Access dialog, giving its label, tag, name, tool tip and the labels of two
 * controls.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.Attributes;

namespace SYDAFEN.Common.UI.Metadata.Site
{
    [ViewMetadata(typeof(SiteAccessDlg), "Site Access")]
    public class SiteAccessViewMetadata : ViewMetadata
    {
        public SiteAccessViewMetadata()
                : base()
        {
            Label = "Site Access";
            Tag = Label;
            // Name is the dialog's class name, SiteAccessDlg.
            Name = $"{typeof(SiteAccessDlg).Name}";
            ToolTip = new TextToolTip(Label);
        }

        /// <summary>
        /// Each read returns a new ControlMetadata, so changes made to it are not kept.
        /// </summary>
        public ControlMetadata AccessIssue { get { return new ControlMetadata() { Label = "Access Issue" }; } }

        public ControlMetadata AccessType { get { return new ControlMetadata() { Label = "Access Type" }; } }
    }
}
