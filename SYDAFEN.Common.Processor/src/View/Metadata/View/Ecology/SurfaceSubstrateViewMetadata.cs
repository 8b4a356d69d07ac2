/*
 * Describes the surface substrate screen for a transect. The constructor sets captions and
 * messages, and four getters build transect-level controls from the inherited TransectMetadata. A
 * grid getter builds station rows from a fresh SurfaceSubstrateMetadata. Every getter returns a
 * new object on each read, and Comments is virtual, so a derived view can replace its label,
 * section or tooltip.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class SurfaceSubstrateViewMetadata : ClassViewMetadata<TransectMetadata>
    {
        #region Constructors

        public SurfaceSubstrateViewMetadata()
        {
            ErrorMsg = "Unable to save the surface substrate data.";
            Label = "Surface Substrates";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Surface Substrates ...";
        }

        #endregion Constructors

        #region  Properties
        public ControlMetadata Azimuth
        {
            get
            {
                // Name in the tooltip resolves to this view metadata's inherited Name, not the new
                // control's, because the right side of an object initializer is evaluated in the
                // enclosing scope. Length and ObservedLength build their tooltips the same way.
                return new ControlMetadata(ClassMetadata.Azimuth)
                {
                    Label = "Azm.",
                    Section = 1,
                    ToolTip = new TextToolTip("Enter " + Name)
                };
            }
        }
        public virtual ControlMetadata Comments
        {
            get
            {
                return new ControlMetadata(ClassMetadata.Comments)
                {
                    Label = "Transect Comments:",
                    Multiline = true,
                    Section = 10,
                    ToolTip = new TextToolTip("Enter surface substrate transect comments.")
                };
            }
        }
        public ControlMetadata Length
        {
            get
            {
                // "F1" formats to one decimal place, for example 25.47 as "25.5"; ObservedLength
                // uses the same format.
                return new ControlMetadata(ClassMetadata.Length)
                {
                    Label = "Tot. Len.",
                    Format = "F1",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
            }
        }
        public ControlMetadata ObservedLength
        {
            get
            {
                // Bound to the transect's SubstrateObservedLength field, even though the property
                // is named ObservedLength.
                return new ControlMetadata(ClassMetadata.SubstrateObservedLength)
                {
                    Label = "Obs. Len.",
                    Format = "F1",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
            }
        }
        public GridMetadata SurfaceSubstrateGrid
        {
            get
            {
                // Columns get indexes 0 to 3, and all four carry Section 1 inside the grid's
                // Section 5.
                var colIdx = 0;
                var grid = new GridMetadata { Name = "Surface Substrate", Section = 5 };
                // Row fields come from SurfaceSubstrateMetadata, not from the class's
                // TransectMetadata.
                var subsMetadata = new SurfaceSubstrateMetadata();

                grid.Columns.Add(new ColumnMetadata(subsMetadata.StationNumber)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the station number."),
                    Width = 60
                });
                grid.Columns.Add(new ColumnMetadata(subsMetadata.SubstrateType)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the type."),
                    Width = 55
                });
                grid.Columns.Add(new ColumnMetadata(subsMetadata.Limit)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the limit."),
                    Width = 55
                });
                // Depth is the last column and uses colIdx without incrementing it; a column
                // appended after it needs colIdx++ here, or it would repeat index 3.
                grid.Columns.Add(new ColumnMetadata(subsMetadata.Depth)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the depth."),
                    Width = 65
                });

                return grid;
            }
        } 
        #endregion  Properties
    }
}
