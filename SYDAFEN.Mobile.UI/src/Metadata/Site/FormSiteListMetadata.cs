/*
 * Supplies the view metadata for the site list form, registered under the name "Sites": a label
 * and tooltip for the view, labelled controls for the project and sample type filters, and the
 * grid's layout. Each property getter builds a new metadata object on every read.
 */
using System;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(FormSiteList), "Sites")]
    public class FormSiteListMetadata : ViewMetadata
    {
        #region ControlMetadata Properties

        public ControlMetadata Project
        {
            get
            {
                var metadata = new ControlMetadata
                                   {
                                       Label = "Project Id F6",
                                       ToolTip = new TextToolTip("Select a project to filter by.")
                                   };
                return metadata;
            }
        }

        public GridMetadata SampleList
        {
            get
            {
                // The grid has a 35 pixel header and a single column with default settings.
                var gridMetadata = new GridMetadata {HeaderHeight = 35, Name = "SiteGrid"};

                gridMetadata.Columns.Add(new ColumnMetadata());

                return gridMetadata;
            }
        }

        public ControlMetadata SampleType
        {
            get
            {
                var metadata = new ControlMetadata
                {
                    Label = "Sample Type F4",
                    ToolTip = new TextToolTip("Select a sample type to filter by.")
                };
                return metadata;
            }
        }

        #endregion

        #region Constructors

        public FormSiteListMetadata()
        {
            // The same text serves as the label, the tag and the tooltip.
            Label = "Open a sample.";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        #endregion
    }
}
