/*
 * Supplies the view metadata for editing a succession tree cover origin entry. The constructor
 * fixes the caption, tag, tooltip and the save and error messages. Three getters each build a
 * ControlMetadata from the matching member of the inherited ClassMetadata and add a label and
 * tooltip.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class TreeCoverOriginViewMetadata : ClassViewMetadata<TreeCoverOriginMetadata>
    {
        #region Constructor
        /// <summary>
        /// Label is assigned before Tag and ToolTip because both copy it. Moving those lines above
        /// it would capture the earlier value instead. The leading space in the caption carries
        /// into the tag and the tooltip text.
        /// </summary>
        public TreeCoverOriginViewMetadata()
        {
            ErrorMsg = "Unable to save the Succession Tree Cover Origin data.";
            Label = " Succession Tree Cover Origin";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Succession Tree Cover Origins ...";
        }
        #endregion

        #region Properties
        public ControlMetadata Origin
        {
            get
            {
                // Each read creates a new control description from ClassMetadata.Origin, so
                // changes made to a returned object are not kept.
                var txtMetadata = new ControlMetadata(ClassMetadata.Origin)
                {
                    Label = "Origin",
                    ToolTip = new TextToolTip("Select Origin.")
                };

                return txtMetadata;
            }
        }

        public ControlMetadata RangeType
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.RangeType)
                {
                    Label = "Type",
                    ToolTip = new TextToolTip("Select Range Type.")
                };

                return txtMetadata;
            }
        }

        /// <summary>
        /// Only a tooltip is set here. Unlike Origin and RangeType, no Label is given.
        /// </summary>
        public ControlMetadata Year
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.Year)
                {
                    ToolTip = new TextToolTip("Enter Year.")
                };

                return txtMetadata;
            }
        }
        #endregion
    }
}
