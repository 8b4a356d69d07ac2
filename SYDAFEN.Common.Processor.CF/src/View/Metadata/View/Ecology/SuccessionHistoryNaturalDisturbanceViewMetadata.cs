/*
 * Describes the screen for natural disturbances to plot vegetation. The constructor sets its
 * title, tooltip and save and error messages. Each property builds a new metadata object on every
 * read: a comment box bound to the Comments member, a five-column grid bound to ClassMetadata
 * members, and two unbound comment labels. Since nothing is cached, a caller that changes a
 * returned object does not affect later reads.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class SuccessionHistoryNaturalDisturbanceViewMetadata : ClassViewMetadata<SuccessionHistoryNaturalDisturbanceMetadata>
    {
        /// <summary>
        /// Width of the agent code column; the other four columns share _COL_WIDTH, so the grid
        /// totals 70 + 4 × 88 = 422.
        /// </summary>
        private const int _AGENT_WIDTH = 70;
        private const int _COL_WIDTH = 88;

        public SuccessionHistoryNaturalDisturbanceViewMetadata()
        {
            ErrorMsg = "Unable to save the Succession Additional Natural Disturbance data.";
            Label = "Natural Disturbance to Plot Vegetation";
            // Tag and the tooltip copy Label, so they must follow its assignment or they would
            // take whatever Label held before.
            Tag = Label;
            this.ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Succession Additional  Natural Disturbance ...";
        }

        public ControlMetadata Comments
        {
            get
            {
                // Bound to the Comments member of ClassMetadata and shown as a multiline box.
                var result = new ControlMetadata(ClassMetadata.Comments)
                {
                    Multiline = true,
                    ToolTip = new TextToolTip("Enter comments for this disturbance.")
                };
                return result;
            }
        }

        public GridMetadata GridMetadata
        {
            get
            {
                // i++ numbers the columns 0 to 4 in the order they appear in the initializer, so
                // moving an entry changes its index.
                int i = 0;
                var result = new GridMetadata
                             {
                                 Name = "Succession History Nat Dist",
                                 Section = 20,
                                 Columns =
                                 {
                                     new ColumnMetadata(ClassMetadata.Code)
                                     {
                                         // Only the agent code and mortality basis columns set
                                         // HasTool. All five columns are frozen, typed as text and
                                         // not auto-sized.
                                         Index = i++,
                                         ColumnVisibility = ColumnVisibility.Frozen,
                                         AutoSize = AutoSize.NotSet,
                                         ColumnType = ColumnType.Text,
                                         Width = _AGENT_WIDTH,
                                         HasTool = true,
                                         ToolTip =  new TextToolTip("Select natural disturbance agent."),
                                         Section = 21
                                     },
                                     new ColumnMetadata(ClassMetadata.Year)
                                     {
                                         Index = i++,
                                         ColumnVisibility = ColumnVisibility.Frozen,
                                         AutoSize = AutoSize.NotSet,
                                         ColumnType = ColumnType.Text,
                                         Width = _COL_WIDTH,
                                         ToolTip =  new TextToolTip("Enter year.")
                                     },
                                     new ColumnMetadata(ClassMetadata.DisturbancePercent)
                                     {
                                         Index = i++,
                                         ColumnVisibility = ColumnVisibility.Frozen,
                                         AutoSize = AutoSize.NotSet,
                                         ColumnType = ColumnType.Text,
                                         Width = _COL_WIDTH,
                                         ToolTip = new TextToolTip("Enter disturbance extent.")
                                     },
                                     new ColumnMetadata(ClassMetadata.MortalityPercent)
                                     {
                                         Index = i++,
                                         ColumnVisibility = ColumnVisibility.Frozen,
                                         AutoSize = AutoSize.NotSet,
                                         ColumnType = ColumnType.Text,
                                         Width = _COL_WIDTH,
                                         ToolTip = new TextToolTip("Enter %Mort.")
                                     },
                                     new ColumnMetadata(ClassMetadata.MortalityBasis)
                                     {
                                         Index = i++,
                                         ColumnVisibility = ColumnVisibility.Frozen,
                                         AutoSize = AutoSize.NotSet,
                                         ColumnType = ColumnType.Text,
                                         ToolTip = new TextToolTip("Select the mortality basis."),
                                         Width = _COL_WIDTH,
                                         HasTool = true
                                     }
                                 }
                             };
                return result;
            }
        }

        public ControlMetadata LblComments
        {
            get
            {
                // A plain caption with no bound member, unlike Comments.
                var result = new ControlMetadata
                             {
                                 Label = "Comments:"
                             };
                return result;
            }
        }

        public ControlMetadata TbCommentsText
        {
            get
            {
                // Has no bound member and an empty label.
                var result = new ControlMetadata
                             {
                                 Label = string.Empty
                             };
                return result;
            }
        }
    }
}
