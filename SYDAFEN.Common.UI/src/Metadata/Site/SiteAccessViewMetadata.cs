/*
 * Supplies the metadata for the site access dialog. The constructor sets its caption, tag, name
 * and tool tip. Each label property builds a new ControlMetadata on every get, so callers can
 * change the returned object without affecting later reads.
 */
namespace SYDAFEN.Common.UI.Metadata.Site
{
    using Dialogs.Tool;
    using Processor.View.Metadata.Core;
    using Processor.View.ToolTip;

    [ViewMetadata( typeof( SiteAccessDlg ), "Site Access" )]
    public class SiteAccessViewMetadata : ViewMetadata
    {
        #region Constructors

        public SiteAccessViewMetadata()
        {
            Label = "Site Access";
            Tag = Label;
            Name = "SiteAccessDlg";
            ToolTip = new TextToolTip( Label );
        }

        #endregion Constructors

        #region Labels

        public ControlMetadata AccessIssue
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Access Issue"
                       };
            }
        }

        public ControlMetadata AccessType
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Access Type"
                       };
            }
        }

        #endregion Labels
    }
}
