/*
 * Describes the soil sample screen as metadata objects. The constructor sets the view's captions
 * and messages. Three getters each build new metadata on every read: a measurement-status control
 * borrowed from the plot measurement view, a one-column horizon grid and a nine-column sample
 * grid. Each sample column is bound to a member of a fresh SoilSampleMetadata and takes its
 * position from a running counter.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    /// <summary>
    /// Soil sample view metadata.
    /// </summary>
    public class SoilSampleViewMetadata : ClassViewMetadata<SoilSampleMetadata>
    {
        /// <summary>
        /// Initializes a new instance of the SoilSampleViewMetadata class.
        /// </summary>
        public SoilSampleViewMetadata()
        {
            ErrorMsg = "Unable to save the Soil Samples.";
            Label = "Soil Samples";

            // Label must be assigned before these two lines, because Tag and the tooltip copy its
            // value at this point; moving them above the Label assignment would copy whatever
            // Label held before.
            Tag = Label;
            ToolTip = new TextToolTip(Label);

            SaveMsg = "Saving Soil Samples ...";
        }

        /// <summary>
        /// Gets the measurement status meta data.
        /// </summary>
        /// <value>The measurement status meta data.</value>
        public ControlMetadata MeasurementStatus
        {
            get
            {
                // A new PlotMeasurementViewMetadata is built on each read only to borrow its
                // status control. Its Section is then cleared so the section that view assigns
                // does not carry over into this one.
                ControlMetadata controlMetadata = new PlotMeasurementViewMetadata().MeasurementStatus;
                controlMetadata.Section = null;
                return controlMetadata;
            }
        }

        /// <summary>
        /// Gets the soil horizon grid meta data.
        /// </summary>
        /// <value>The soil horizon grid meta data.</value>
        public GridMetadata SoilHorizonGrid
        {
            get
            {
                // i is never incremented in this getter, so the single designation column gets
                // index 0.
                int i = 0;

                // A new grid is built on every read, so changes a caller makes to one returned
                // grid are not seen by later reads.
                GridMetadata gridMetadata = new GridMetadata {Label = "Horizons", Name = "Soil Horizon", Section = 10};
                SoilHorizonMetadata horzMeta = new SoilHorizonMetadata();

                gridMetadata.Columns.Add(new ColumnMetadata(horzMeta.Designation)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Index = i, Label = "DSGN",
                                                 ToolTip = new TextToolTip("Enter the horizon designation."), Width = 70,
                                             });

                return gridMetadata;
            }
        }

        /// <summary>
        /// Gets the soil sample grid meta data.
        /// </summary>
        /// <value>The soil sample grid meta data.</value>
        public GridMetadata SoilSampleGrid
        {
            get
            {
                // Running column index: the first eight columns take i and then increment it, so
                // Location through BottomDepth get indexes 0 to 7, and Volume, which uses i
                // without ++, gets 8.
                int i = 0;

                // MaxRows is 9 here, while the horizon grid leaves it unset; the grid's Section is
                // 5 against the horizon grid's 10.
                GridMetadata gridMetadata = new GridMetadata {MaxRows = 9, Name = "Soil Sample", Section = 5};
                SoilSampleMetadata sampleMeta = new SoilSampleMetadata();

                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.Location)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Index = i++, Label = "Loc.",
                                                 ToolTip = new TextToolTip("Enter the Sample location."), Width = 55,
                                             });
                // The "\r\n" in the label is a line break, which splits the header text into two
                // lines, here "SMP" over "Meth"; the measurement-type and depth headers do the
                // same.
                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.Method)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Index = i++, Label = "SMP\r\nMeth",
                                                 ToolTip = new TextToolTip("Enter the sample method."), Width = 55,
                                             });
                // SampleType and TopDepth are the only columns in this grid that set their own
                // Section, both to 1; the other columns leave it unset.
                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.SampleType)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Index = i++, Label = "Type", Section = 1,
                                                 ToolTip = new TextToolTip("Enter the sample type."), Width = 55,
                                             });
                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.HorizonMeasurementType)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Index = i++, Label = "Horz\r\nMsr.",
                                                 ToolTip = new TextToolTip("Enter the horizon measurement type."), Width = 55,
                                             });
                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.Width)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Index = i++, Label = "WD",
                                                 ToolTip = new TextToolTip("Enter the width of the sample."), Width = 40,
                                             });
                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.Length)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Index = i++, Label = "Len",
                                                 ToolTip = new TextToolTip("Enter the length of the sample."), Width = 40,
                                             });
                // "F1" is the standard .NET fixed-point format with one decimal place, so a depth
                // of 12.34 shows as 12.3. Both depth columns use it, while width, length and
                // volume set no format.
                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.TopDepth)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Format = "F1", Index = i++, Label = "Top\r\nDep", Section = 1,
                                                 ToolTip = new TextToolTip("Enter the top depth."), Width = 60,
                                             });
                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.BottomDepth)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Format = "F1", Index = i++, Label = "Bot\r\nDep",
                                                 ToolTip = new TextToolTip("Enter the bottom depth."), Width = 60,
                                             });
                // Volume takes i without incrementing it, so it gets index 8. A column added after
                // it would reuse 8 unless the increment is moved.
                gridMetadata.Columns.Add(new ColumnMetadata(sampleMeta.Volume)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Index = i, Label = "Vol.",
                                                 ToolTip = new TextToolTip("Enter the volume of the sample."), Width = 70,
                                             });

                return gridMetadata;
            }
        }
    }
}
