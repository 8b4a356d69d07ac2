/*
 * Describes how the walk-through list view is presented: window label, save and error messages,
 * per-field controls for bearing, IPC-to-boundary distance and four calculated pin values, three
 * action buttons and the detail grid. Every getter builds a new metadata object on each read, so
 * no state is shared between reads other than the global plot cluster data the distance tooltip
 * consults. The grid getter composes its columns from the field getters, so column setup follows
 * them.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    public class WalkThruVmListViewMetadata : ClassViewMetadata<WalkThruVmMetadata>
    {
        public WalkThruVmListViewMetadata()
        {
            Label = "Walk Throughs (Polygon Boundary)";
            // Tag and the tooltip reuse Label, so changing the label text changes all three.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Walk Through Details...";
            ErrorMsg = "Unable to save Walk Details.";
        }

        /// <summary>
        /// Virtual, and WalkThruDetailsGrid reads it through the property, so an override also
        /// changes the Bearing column. Each read builds a new ControlMetadata bound to the Azimuth
        /// entry of ClassMetadata.
        /// </summary>
        public virtual ControlMetadata Azimuth
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.Azimuth)
                {
                    Label = "Brg",
                    ToolTip = new TextToolTip("Enter bearing to plot center")
                };

                return md;
            }
        }

        /// <summary>
        /// Each read returns a new button; the Add, Delete and Edit buttons differ only in Label,
        /// Property and tooltip text.
        /// </summary>
        public ButtonMetadata BtnAdd
        {
            get
            {
                var md = new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Add F2",
                    Property = "_btnAdd",
                    ToolTip = new TextToolTip("Click to Add Record")
                };

                return md;
            }
        }

        public ButtonMetadata BtnDelete
        {
            get
            {
                var md = new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Del F3",
                    Property = "_btnDelete",
                    ToolTip = new TextToolTip("Click to Delete Current Record")
                };

                return md;
            }
        }

        public ButtonMetadata BtnEdit
        {
            get
            {
                var md = new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Edit F4",
                    Property = "_btnEdit",
                    ToolTip = new TextToolTip("Click to Edit Record")
                };

                return md;
            }
        }

        /// <summary>
        /// Virtual like Azimuth, so an override also reaches the Distance column of the grid.
        /// </summary>
        public virtual ControlMetadata IpcToBoundaryDistance
        {
            get
            {
                // The tooltip is computed on every read from the global plot clusters: with a TD
                // entry whose first cluster has a PlotRadius of 5, it reads IPC to Boundary
                // Distance (max 10m); if that radius is null it reads max no cluster m, and with
                // no TD entry at all it reads max no radius m.
                var md = new ControlMetadata(ClassMetadata.IpcToBoundaryDistance)
                {
                    Format = "F2",
                    Label = "Dist",
                    ToolTip = new TextToolTip(string.Format("IPC to Boundary Distance (max {0}m)", ControlMetadata._Global.PlotClusters.ContainsKey(PlotCategory.TD) ? (ControlMetadata._Global.PlotClusters[PlotCategory.TD][0].PlotRadius.HasValue ? (ControlMetadata._Global.PlotClusters[PlotCategory.TD][0].PlotRadius * 2).ToString() : "no cluster ") : "no radius "))
                };
                return md;
            }
        }

        /// <summary>
        /// Built without a class metadata entry, so it carries only the static label text.
        /// </summary>
        public ControlMetadata LblEscape
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "Press ESC to exit.",
                };

                return md;
            }
        }

        /// <summary>
        /// The four pin getters share one shape: bound to their ClassMetadata entry, one decimal,
        /// and ReadOnly so they are shown rather than edited.
        /// </summary>
        public ControlMetadata Pin1
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.Pin1)
                {
                    Format = "F1",
                    Label = "Pin1",
                    ToolTip = new TextToolTip("Pin1 Calculated"),
                    ReadOnly = true
                };

                return md;
            }
        }

        public ControlMetadata Pin2
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.Pin2)
                {
                    Format = "F1",
                    Label = "Pin2",
                    ToolTip = new TextToolTip("Pin2 Calculated"),
                    ReadOnly = true
                };

                return md;
            }
        }

        public ControlMetadata Pin3
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.Pin3)
                {
                    Format = "F1",
                    Label = "Pin3",
                    ToolTip = new TextToolTip("Pin3 Calculated"),
                    ReadOnly = true
                };

                return md;
            }
        }

        public ControlMetadata Pin4
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.Pin4)
                {
                    Format = "F1",
                    Label = "Pin4",
                    ToolTip = new TextToolTip("Pin4 Calculated"),
                    ReadOnly = true
                };

                return md;
            }
        }

        /// <summary>
        /// Each read assembles a fresh grid of six frozen text columns, each 100 wide, copying from
        /// the control metadata getters above.
        /// </summary>
        public GridMetadata WalkThruDetailsGrid
        {
            get
            {
                // idx numbers columns in insertion order: the post-increment gives Bearing 0,
                // Distance 1, Pin1 2 through Pin3 4, and Pin4 takes 5 without incrementing since
                // it is last.
                int idx = 0;
                var md = new GridMetadata
                {
                    Name = "Walk Thru"
                };

                md.Columns.Add(new ColumnMetadata(Azimuth) { Label = "Bearing", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = idx++, Width = 100 });
                md.Columns.Add(new ColumnMetadata(IpcToBoundaryDistance) { Label = "Distance", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = idx++, Width = 100 });
                // Pin columns restate Format F1 and add NumericType PosIntegral on top of what the
                // Pin controls define.
                md.Columns.Add(new ColumnMetadata(Pin1) { Label = "Pin1", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = idx++, Width = 100, NumericType = Numeric.PosIntegral, Format = "F1" });
                md.Columns.Add(new ColumnMetadata(Pin2) { Label = "Pin2", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = idx++, Width = 100, NumericType = Numeric.PosIntegral, Format = "F1" });
                md.Columns.Add(new ColumnMetadata(Pin3) { Label = "Pin3", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = idx++, Width = 100, NumericType = Numeric.PosIntegral, Format = "F1" });
                md.Columns.Add(new ColumnMetadata(Pin4) { Label = "Pin4", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = idx, Width = 100, NumericType = Numeric.PosIntegral, Format = "F1" });

                return md;
            }
        }
    }
}
