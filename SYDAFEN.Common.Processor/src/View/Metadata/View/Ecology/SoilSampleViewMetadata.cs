/*
 * Describes the soil sample screen. The constructor sets captions and save and error messages.
 * Three getters build, on every read, a measurement status control, a one-column horizon grid and
 * a nine-column sample grid. The grids take their field descriptions from fresh
 * SoilHorizonMetadata and SoilSampleMetadata instances, while the class itself is typed on
 * SoilSampleMetadata.
 */
using System;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class SoilSampleViewMetadata : ClassViewMetadata<SoilSampleMetadata>
    {
        public SoilSampleViewMetadata()
        {
            ErrorMsg = "Unable to save the Soil Samples.";
            Label = "Soil Samples";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Soil Samples ...";
        }

        public ControlMetadata MeasurementStatus
        {
            get
            {
                // A new PlotMeasurementViewMetadata is built on each read, and Section is set to
                // null on its status control before returning it. The control therefore carries no
                // section value here, rather than the one the plot measurement metadata gives it.
                var control = new PlotMeasurementViewMetadata().MeasurementStatus;
                control.Section = null;
                return control;
            }
        }

        public GridMetadata SoilHorizonGrid
        {
            get
            {
                // Only one column is added, so colIdx stays 0 and the designation column sits at
                // index 0.
                var colIdx = 0;
                // Unlike the sample grid, this grid sets an explicit Label of "Horizons" and sets
                // no MaxRows.
                var grid = new GridMetadata { Label = "Horizons", Name = "Soil Horizon", Section = 10 };
                var hrzMetadata = new SoilHorizonMetadata();

                grid.Columns.Add(new ColumnMetadata(hrzMetadata.Designation)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx,
                    Label = "DSGN",
                    ToolTip = new TextToolTip("Enter the horizon designation."),
                    Width = 70
                });

                return grid;
            }
        }

        public  GridMetadata SoilSampleGrid  
        {
            get
            {
                var colIdx = 0;
                // Unlike the horizon grid, MaxRows is set to 9 here, and Section is 5 instead of
                // 10.
                var grid = new GridMetadata {MaxRows = 9, Name = "Soil Sample", Section = 5};
                var smplMetadata = new SoilSampleMetadata();

                // Columns take indexes 0 through 8 in the order they are added, so Location gets 0
                // and Volume gets 8.
                grid.Columns.Add(new ColumnMetadata(smplMetadata.Location)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Label = "Loc.",
                    ToolTip = new TextToolTip("Enter the Sample location."),
                    Width = 55
                });
                // The label holds a carriage return and line feed between "SMP" and "Meth", so a
                // header that honours line breaks shows two lines. The horizon measurement and
                // depth headers use the same pattern.
                grid.Columns.Add(new ColumnMetadata(smplMetadata.Method)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Label = "SMP\r\nMeth",
                    ToolTip = new TextToolTip("Enter the sample method."),
                    Width = 55
                });
                // SampleType and TopDepth are the only sample columns given Section 1.
                grid.Columns.Add(new ColumnMetadata(smplMetadata.SampleType)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Label = "Type",
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the sample type."),
                    Width = 55
                });
                grid.Columns.Add(new ColumnMetadata(smplMetadata.HorizonMeasurementType)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Label = "Horz\r\nMsr.",
                    ToolTip = new TextToolTip("Enter the horizon measurement type."),
                    Width = 55
                });
                grid.Columns.Add(new ColumnMetadata(smplMetadata.Width)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Label = "WD",
                    ToolTip = new TextToolTip("Enter the width of the sample."),
                    Width = 40
                });
                grid.Columns.Add(new ColumnMetadata(smplMetadata.Length)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx++,
                    Label = "Len",
                    ToolTip = new TextToolTip("Enter the length of the sample."),
                    Width = 40
                });
                // "F1" is the fixed-point format with one decimal, so a depth of 12.34 formats as
                // "12.3". BottomDepth uses the same format.
                grid.Columns.Add(new ColumnMetadata(smplMetadata.TopDepth)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Format = "F1",
                    Index = colIdx++,
                    Label = "Top\r\nDep",
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the top depth."),
                    Width = 60
                });
                grid.Columns.Add(new ColumnMetadata(smplMetadata.BottomDepth)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Format = "F1",
                    Index = colIdx++,
                    Label = "Bot\r\nDep",
                    ToolTip = new TextToolTip("Enter the bottom depth."),
                    Width = 60
                });
                // The last column reads colIdx without incrementing it; a column appended after it
                // needs colIdx++ here to avoid a repeated index 8.
                grid.Columns.Add(new ColumnMetadata(smplMetadata.Volume)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = colIdx,
                    Label = "Vol.",
                    ToolTip = new TextToolTip("Enter the volume of the sample."),
                    Width = 70
                });

                return grid;
            }
        }
    }
}
