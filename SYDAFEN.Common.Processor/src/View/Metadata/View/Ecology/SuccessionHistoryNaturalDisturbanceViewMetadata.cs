/*
 * Supplies metadata for recording natural disturbances to plot vegetation. The constructor sets
 * captions and messages. The getters provide a comments box bound to the domain Comments field, a
 * five-column disturbance grid, and two unbound controls for a comments label and text box. Every
 * getter builds a new object, and the bound ones take their field descriptions from the inherited
 * ClassMetadata.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class SuccessionHistoryNaturalDisturbanceViewMetadata : ClassViewMetadata<SuccessionHistoryNaturalDisturbanceMetadata>
    {
        #region Fields

        /// <summary>
        /// Width for the agent code column only; the other four grid columns share _COL_WIDTH.
        /// </summary>
        private const int _AGENT_WIDTH = 70;
        private const int _COL_WIDTH = 88;
        #endregion Fields

        #region Constructors

        public SuccessionHistoryNaturalDisturbanceViewMetadata()
        {
            ErrorMsg = "Unable to save the Succession Additional Natural Disturbance data.";
            Label = "Natural Disturbance to Plot Vegetation";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Succession Additional  Natural Disturbance ...";
        }
        #endregion Constructors

        #region  Properties

        public ControlMetadata Comments
        {
            get
            {
                // Bound to the domain Comments field and set to multiline, with no Label assigned
                // here, unlike LblComments.
                return new ControlMetadata(ClassMetadata.Comments)
                {
                    Multiline = true,
                    ToolTip = new TextToolTip("Enter comments for this disturbance.")
                };
            }
        }
        public GridMetadata GridMetadata
        {
            get
            {
                // Each column takes idx++, giving indexes 0 to 4 and leaving idx at 5, which
                // nothing reads. All five columns set AutoSize to NotSet and ColumnType to Text
                // explicitly, along with a fixed Width.
                var idx = 0;
                // Columns is filled by a collection initializer. This calls Add on the collection
                // the new GridMetadata already holds rather than assigning a new one, so Columns
                // must be non-null after construction.
                return new GridMetadata
                {
                    Name = "Succession History Nat Dist",
                    Section = 20,
                    Columns =
                    {
                        new ColumnMetadata(ClassMetadata.Code)
                        {
                            // The agent code column has HasTool set, its own Section 21 and the
                            // narrower _AGENT_WIDTH. Only this column and MortalityBasis set
                            // HasTool.
                            Index = idx++,
                            ColumnVisibility = Core.ColumnVisibility.Frozen,
                            AutoSize = Core.AutoSize.NotSet,
                            ColumnType = Core.ColumnType.Text,
                            Width = _AGENT_WIDTH,
                            HasTool = true,
                            ToolTip = new TextToolTip("Select natural disturbance agent."),
                            Section = 21
                        },
                        new ColumnMetadata(ClassMetadata.Year)
                        {
                            Index = idx++,
                            ColumnVisibility = Core.ColumnVisibility.Frozen,
                            AutoSize = Core.AutoSize.NotSet,
                            ColumnType = Core.ColumnType.Text,
                            Width = _COL_WIDTH,
                            ToolTip = new TextToolTip("Enter year.")
                        },
                        new ColumnMetadata(ClassMetadata.DisturbancePercent)
                        {
                            Index = idx++,
                            ColumnVisibility = Core.ColumnVisibility.Frozen,
                            AutoSize = Core.AutoSize.NotSet,
                            ColumnType = Core.ColumnType.Text,
                            ToolTip = new TextToolTip("Enter disturbance extent."),
                            Width = _COL_WIDTH
                        },
                        new ColumnMetadata(ClassMetadata.MortalityPercent)
                        {
                            Index = idx++,
                            ColumnVisibility = Core.ColumnVisibility.Frozen,
                            AutoSize = Core.AutoSize.NotSet,
                            ColumnType = Core.ColumnType.Text,
                            ToolTip = new TextToolTip("Enter %Mort."),
                            Width = _COL_WIDTH
                        },
                        new ColumnMetadata(ClassMetadata.MortalityBasis)
                        {
                            Index = idx++,
                            ColumnVisibility = Core.ColumnVisibility.Frozen,
                            AutoSize = Core.AutoSize.NotSet,
                            ColumnType = Core.ColumnType.Text,
                            HasTool = true,
                            ToolTip = new TextToolTip("Select the mortality basis."),
                            Width = _COL_WIDTH
                        }
                    }
                };
            }
        }
        /// <summary>
        /// Not bound to any domain field, unlike Comments; only its Label is set.
        /// </summary>
        public ControlMetadata LblComments
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "Comments:"
                };
            }
        }
        /// <summary>
        /// Unbound control with an empty Label, built fresh on every read like the other getters.
        /// </summary>
        public ControlMetadata TbCommentsText
        {
            get
            {
                return new ControlMetadata() 
                {
                    Label = string.Empty
                };
            }
        }
        #endregion Properties
    }
}
