/*
 * Describes how tree loss indicator fields appear on screen: a class-level label, tag and tooltip,
 * plus one control description per field. Each getter builds a new ControlMetadata from the
 * matching class-metadata field on every read, so changes to a returned object do not carry over
 * to the next read. The fields are the code, frequency, from and to locations, and the location
 * code.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Metadata.CWD;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    /// <summary>
    /// Used to create the Tree Detail view metadata.  Control metadata needs to be created each time.
    /// because it inherits the View Type when created and the view type may change. 
    /// </summary>
    public class TreeLossIndicatorVmViewMetadata : ClassViewMetadata<TreeLossIndicatorVmMetadata>
    {
        #region Membership

        /// <summary>
        /// Create the tree details metadata view
        /// </summary>
        public TreeLossIndicatorVmViewMetadata()
        {
            // Set first, because Tag and the tooltip reuse it.
            Label = "Tree Loss Indicator";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        #endregion

        #region ControlMetadata

        public ControlMetadata Code
        {
            get
            {
                // The code control has a tool and accepts at most 3 characters.
                return new ControlMetadata(ClassMetadata.Code)
                {
                    HasTool = true,
                    Label = "Code",
                    MaxLen = 3,
                    ToolTip = new TextToolTip("Enter the tree loss indicator code.")
                   
                };
            }
        }

        public ControlMetadata Frequency
        {
            get
            {
                // Shown with the short label "Fq", at most 3 characters and no tool.
                return new ControlMetadata(ClassMetadata.Frequency)
                {
                    Label = "Fq",
                    MaxLen = 3,
                    ToolTip = new TextToolTip("Enter the frequency.")

                };
            }
        }

        public ControlMetadata LocationFrom
        {
            get
            {
                // F1 shows one decimal place; with MaxLen 5 an entry such as "123.4" just fits.
                return new ControlMetadata(ClassMetadata.LocationFrom)
                {
                    Format = "F1",
                    Label = "From",
                    MaxLen = 5,
                    ToolTip = new TextToolTip("Enter the from measurement.")

                };
            }
        }

        public ControlMetadata LocationTo
        {
            get
            {
                // Unlike LocationFrom, no MaxLen is set here, so the ControlMetadata default
                // applies.
                return new ControlMetadata(ClassMetadata.LocationTo)
                {
                    Format = "F1",
                    Label = "To",
                    ToolTip = new TextToolTip("Enter the to measurement.")

                };
            }
        }

        public ControlMetadata TreeLossIndicatorLocation
        {
            get
            {
                // The location code has a tool and accepts a single character.
                return new ControlMetadata(ClassMetadata.TreeLossIndicatorLocation)
                {
                    Format = "F1",
                    HasTool = true,
                    Label = "Loc.",
                    MaxLen = 1,
                    ToolTip = new TextToolTip("Enter the location code.")
                };
            }
        }
        #endregion
    }
}
