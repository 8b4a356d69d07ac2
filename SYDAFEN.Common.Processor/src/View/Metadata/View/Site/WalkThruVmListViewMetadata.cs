/*
 * Describes the walk-through list screen: bearing and distance inputs, four read-only pin values,
 * add, delete and edit buttons, an exit hint and a grid. Each getter builds a new metadata object
 * on every read, mostly wrapping the matching property of ClassMetadata. The grid getter calls
 * those getters again to build its six columns, so the columns follow whatever Azimuth and
 * IpcToBoundaryDistance return, including overrides, since both are virtual. The distance tooltip
 * reads the static ControlMetadata._Global plot clusters when it is built, so its stated maximum
 * follows whichever plot clusters are loaded at that moment.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    public class WalkThruVmListViewMetadata : ClassViewMetadata<WalkThruVmMetadata>
    {
        public WalkThruVmListViewMetadata()
        {
            // Tag and tooltip reuse the label, so editing the label text changes all three.
            this.Label = "Walk Throughs (Polygon Boundary)";
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
            this.SaveMsg = "Saving Walk Through Details...";
            this.ErrorMsg = "Unable to save Walk Details.";
        }

        /// <summary>
        /// Virtual, and WalkThruDetailsGrid reads it for its first column, so an override here also
        /// changes that column.
        /// </summary>
        public virtual ControlMetadata Azimuth
        {
            get
            {
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.Azimuth)
                {
                    Label = "Brg",
                    ToolTip = new TextToolTip("Enter bearing to plot center")
                };
            }
        }

        public ButtonMetadata BtnAdd
        {
            get
            {
                // CanUndo is false, and Property holds "_btnAdd" as a plain string; the delete and
                // edit buttons below follow the same pattern.
                return new ButtonMetadata()
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Add F2",
                    ToolTip = new TextToolTip("Click to Add Record"),
                    Property = "_btnAdd"
                };
            }
        }

        public ButtonMetadata BtnDelete
        {
            get
            {
                return new ButtonMetadata()
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Del F3",
                    ToolTip = new TextToolTip("Click to Delete Current Record"),
                    Property = "_btnDelete"
                };
            }
        }

        public ButtonMetadata BtnEdit
        {
            get
            {
                return new ButtonMetadata()
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Edit F4",
                    ToolTip = new TextToolTip("Click to Edit Record"),
                    Property = "_btnEdit"
                };
            }
        }

        public virtual ControlMetadata IpcToBoundaryDistance
        {
            get
            {
                // Virtual like Azimuth; the grid's distance column is built from whatever this
                // returns, so an override reaches it too.
                ControlMetadata controlMetadata = new ControlMetadata((PropertyMetadata)this.ClassMetadata.IpcToBoundaryDistance)
                {
                    Format = "F2",
                    Label = "Dist"
                };
                string maxDistance;
                // Without a PrimaryEcologyPlot entry the tooltip reads "IPC to Boundary Distance
                // (max no radius m)".
                if (!ControlMetadata._Global.PlotClusters.ContainsKey(PlotCategory.PrimaryEcologyPlot))
                {
                    maxDistance = "no radius ";
                }
                else
                {
                    // Reads the entry at index 0 of that category, which must exist; a radius of
                    // 10 gives (10 * 2) = 20 and "max 20m", and a null radius gives "max no
                    // cluster m".
                    float? plotRadius = ControlMetadata._Global.PlotClusters[PlotCategory.PrimaryEcologyPlot][0].PlotRadius;
                    maxDistance = plotRadius.HasValue ? (plotRadius * 2f).ToString() : "no cluster ";
                }
                controlMetadata.ToolTip = new TextToolTip(string.Format("IPC to Boundary Distance (max {0}m)", maxDistance));
                return controlMetadata;
            }
        }

        public ControlMetadata LblEscape
        {
            get
            {
                // Bound to no property; it only shows its label text.
                return new ControlMetadata()
                {
                    Label = "Press ESC to exit."
                };
            }
        }

        public ControlMetadata Pin1
        {
            get
            {
                // Read-only, shown with "F1" formatting; Pin2 to Pin4 below repeat this with only
                // their names changed.
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.Pin1)
                {
                    Format = "F1",
                    Label = "Pin1",
                    ToolTip = new TextToolTip("Pin1 Calculated"),
                    ReadOnly = true
                };
            }
        }

        public ControlMetadata Pin2
        {
            get
            {
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.Pin2)
                {
                    Format = "F1",
                    Label = "Pin2",
                    ToolTip = new TextToolTip("Pin2 Calculated"),
                    ReadOnly = true
                };
            }
        }

        public ControlMetadata Pin3
        {
            get
            {
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.Pin3)
                {
                    Format = "F1",
                    Label = "Pin3",
                    ToolTip = new TextToolTip("Pin3 Calculated"),
                    ReadOnly = true
                };
            }
        }

        public ControlMetadata Pin4
        {
            get
            {
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.Pin4)
                {
                    Format = "F1",
                    Label = "Pin4",
                    ToolTip = new TextToolTip("Pin4 Calculated"),
                    ReadOnly = true
                };
            }
        }

        public GridMetadata WalkThruDetailsGrid
        {
            get
            {
                // A local counter that hands out column positions in order; Azimuth gets 0, the
                // distance column 1, then Pin1 to Pin3 get 2 to 4.
                int columnIndex = 0;
                return new GridMetadata()
                {
                    Name = "Walk Thru",
                    Columns = {
            new ColumnMetadata(this.Azimuth)
            {
              // These column labels replace the control labels for grid headers, so the grid shows
              // "Bearing" where the control shows "Brg", and "Distance" where it shows "Dist".
              Label = "Bearing",
              ColumnVisibility = ColumnVisibility.Frozen,
              ColumnType = ColumnType.Text,
              Index = columnIndex++,
              Width = new int?(100)
            },
            new ColumnMetadata(this.IpcToBoundaryDistance)
            {
              Label = "Distance",
              ColumnVisibility = ColumnVisibility.Frozen,
              ColumnType = ColumnType.Text,
              Index = columnIndex++,
              Width = new int?(100)
            },
            new ColumnMetadata(this.Pin1)
            {
              Label = "Pin1",
              ColumnVisibility = ColumnVisibility.Frozen,
              ColumnType = ColumnType.Text,
              Index = columnIndex++,
              Width = new int?(100),
              NumericType = new SYDAFEN.Common.Utility.Numerics.Numeric?(SYDAFEN.Common.Utility.Numerics.Numeric.Single),
              Format = "F1"
            },
            new ColumnMetadata(this.Pin2)
            {
              Label = "Pin2",
              ColumnVisibility = ColumnVisibility.Frozen,
              ColumnType = ColumnType.Text,
              Index = columnIndex++,
              Width = new int?(100),
              NumericType = new SYDAFEN.Common.Utility.Numerics.Numeric?(SYDAFEN.Common.Utility.Numerics.Numeric.Single),
              Format = "F1"
            },
            new ColumnMetadata(this.Pin3)
            {
              Label = "Pin3",
              ColumnVisibility = ColumnVisibility.Frozen,
              ColumnType = ColumnType.Text,
              Index = columnIndex++,
              Width = new int?(100),
              NumericType = new SYDAFEN.Common.Utility.Numerics.Numeric?(SYDAFEN.Common.Utility.Numerics.Numeric.Single),
              Format = "F1"
            },
            new ColumnMetadata(this.Pin4)
            {
              Label = "Pin4",
              ColumnVisibility = ColumnVisibility.Frozen,
              ColumnType = ColumnType.Text,
              Index = columnIndex,
              Width = new int?(100),
              NumericType = new SYDAFEN.Common.Utility.Numerics.Numeric?(SYDAFEN.Common.Utility.Numerics.Numeric.Single),
              Format = "F1"
            }
                    }
                };
            }
        }
    }
}
