/*
 * Describes the ground call summary screen as three grids built from layer, calculated-layer and
 * totals metadata, plus the messages used when the summary is saved. Each grid property builds a
 * new GridMetadata on every get and adds columns in display order with a running index counter, so
 * a caller's changes to a returned grid do not carry over to the next read. Right-hand borders
 * split each grid into visual groups, and the leading columns are frozen.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class CalibrationCallSummaryViewMetadata : ClassViewMetadata<OcularLayerVmMetadata>
    {
        public CalibrationCallSummaryViewMetadata()
        {
            // Tag and the tooltip reuse the label, so editing the label string here updates all
            // three.
            ErrorMsg = "Unable to save the ground call summary data.";
            Label = "Layer";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving ground call summary ...";
        }

        public GridMetadata CalculatedLayersGrid
        {
            get
            {
                // Column index counter: each column takes the current value and then increments
                // it, and the last column uses i without incrementing, so the eight columns get
                // indexes 0 through 7.
                var i = 0;
                // A read-only grid of up to ten calculated layers, in section 5.
                var gm = new GridMetadata
                         {
                             MaxRows = 10, 
                             Name = "Ground Call Calculated Layers", 
                             ReadOnly = true,
                             Section = 5
                         };

                // Column bindings come from the calculated-layer view metadata, except the code
                // and density columns, which bind to this class's own layer metadata.
                var clvm = new CalculatedLayerVmViewMetadata();
                // The code column is frozen and first, so the row's layer code stays in place
                // while scrolling.
                gm.Columns.Add(new ColumnMetadata(ClassMetadata.Code)
                               {
                                   ColumnVisibility = ColumnVisibility.Frozen, 
                                   Index = i++, 
                                   Width = 55
                               });
                // The species composition column is wide and bordered, so it ends the descriptive
                // group before the numeric columns.
                gm.Columns.Add(new ColumnMetadata(clvm.SpeciesComposition) 
                               {
                                   HasRightHandBorder = true, 
                                   Index = i++, 
                                   Width = 250
                               });
                // The Age1/Height1 and Age2/Height2 pairs each end with a border on the height
                // column, forming two groups.
                gm.Columns.Add(new ColumnMetadata(clvm.AverageTotalAge1)
                               {
                                   Index = i++, 
                                   Width = 65
                               });
                gm.Columns.Add(new ColumnMetadata(clvm.AverageHeight1) 
                               {
                                   HasRightHandBorder = true, 
                                   Index = i++, 
                                   Width = 65
                               });
                gm.Columns.Add(new ColumnMetadata(clvm.AverageTotalAge2)
                               {
                                   Index = i++, 
                                   Width = 65
                               });
                gm.Columns.Add(new ColumnMetadata(clvm.AverageHeight2) 
                               {
                                   HasRightHandBorder = true, 
                                   Index = i++, 
                                   Width = 65
                               });
                // Basal area stands alone between the second height group and density.
                gm.Columns.Add(new ColumnMetadata(clvm.BasalArea)
                               {
                                   Index = i++, 
                                   Width = 70
                               });
                // Density binds to the layer's own Density property but borrows its label from the
                // calculated-layer metadata and gets its own stems-per-hectare tooltip. It is
                // last, so i is not incremented.
                gm.Columns.Add(new ColumnMetadata(ClassMetadata.Density)
                               {
                                   Index = i, 
                                   Label = clvm.Density.Label,
                                   ToolTip = new TextToolTip("Stems/HA for the Layer."), 
                                   Width = 70
                               });

                // A new instance is returned each time, so callers must keep the result if they
                // change it.
                return gm; 
            }
        }

        public GridMetadata OcularLayersGrid
        {
            get
            {
                // This grid has fourteen columns, so indexes run 0 through 13.
                var i = 0;
                // Unlike the calculated grid, this grid leaves ReadOnly unset; it also allows up
                // to ten rows.
                var gm = new GridMetadata
                         {
                             MaxRows = 10, 
                             Name = "Ground Call Ocular Layers", 
                             Section = 5
                         };

                // The species-percent label from the layer tree species metadata is applied to the
                // first and third percent columns only; the others keep the label from the ocular
                // layer metadata.
                var ltsvm = new LayerTreeSpeciesViewMetadata();
                var olvm = new OcularLayerVmViewMetadata();
                // As in the calculated grid, the code column comes first and is frozen.
                gm.Columns.Add(new ColumnMetadata(ClassMetadata.Code)
                               {
                                   ColumnVisibility = ColumnVisibility.Frozen, 
                                   Index = i++, 
                                   Width = 55
                               });
                // Columns come in six species and percent pairs, each 55 wide.
                gm.Columns.Add(new ColumnMetadata(olvm.Species1)
                               {
                                   Index = i++, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.SpeciesPercent1)
                               {
                                   Index = i++,
                                   Label = ltsvm.SpeciesPercent.Label, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.Species2)
                               {
                                   Index = i++, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.SpeciesPercent2)
                               {
                                   Index = i++, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.Species3)
                               {
                                   Index = i++, 
                                   Width = 55
                               });
                // From the third pair on, each percent column carries a right-hand border; the
                // first two pairs have none.
                gm.Columns.Add(new ColumnMetadata(olvm.SpeciesPercent3)
                               {
                                   HasRightHandBorder = true, 
                                   Index = i++,
                                   Label = ltsvm.SpeciesPercent.Label, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.Species4)
                               {
                                   Index = i++, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.SpeciesPercent4)
                               {
                                   HasRightHandBorder = true, 
                                   Index = i++, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.Species5)
                               {
                                   Index = i++, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.SpeciesPercent5)
                               {
                                   HasRightHandBorder = true, 
                                   Index = i++, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.Species6)
                               {
                                   Index = i++, 
                                   Width = 55
                               });
                gm.Columns.Add(new ColumnMetadata(olvm.SpeciesPercent6)
                               {
                                   HasRightHandBorder = true, 
                                   Index = i++, 
                                   Width = 55
                               });
                // Density is last and takes index 13 without incrementing.
                gm.Columns.Add(new ColumnMetadata(olvm.Density) 
                               {
                                   Index = i,
                                   Width = 70
                               });
                
                return gm;
            }
        }
        
        public GridMetadata TotalsGrid
        {
            get
            {
                // This grid has six columns, with indexes 0 through 5.
                var i = 0;
                // A single read-only row, in section 10.
                var gm = new GridMetadata
                         {
                             MaxRows = 1, 
                             Name = "Ground Call Totals", 
                             ReadOnly = true,
                             Section = 10
                         };

                // Every totals column is frozen. The total basal area column is also read-only and
                // bordered, which divides the basal area columns from the density columns.
                var tvm = new TotalsViewMetadata();
                gm.Columns.Add(new ColumnMetadata(tvm.LiveBasalArea)
                               {
                                   ColumnVisibility = ColumnVisibility.Frozen, 
                                   Index = i++, 
                                   Width = 70
                               });
                gm.Columns.Add(new ColumnMetadata(tvm.DeadBasalArea)
                               {
                                   ColumnVisibility = ColumnVisibility.Frozen, 
                                   Index = i++, 
                                   Width = 70
                               });
                // ReadOnly is set on this column even though the whole grid is already read-only.
                gm.Columns.Add(new ColumnMetadata(tvm.TotalBasalArea)
                               {
                                   ColumnVisibility = ColumnVisibility.Frozen, 
                                   HasRightHandBorder = true, 
                                   Index = i++, 
                                   ReadOnly = true, 
                                   Width = 70
                               });
                // The density columns follow in the same live, dead and total order as the basal
                // area columns.
                gm.Columns.Add(new ColumnMetadata(tvm.LiveDensity)
                               {
                                   ColumnVisibility = ColumnVisibility.Frozen, 
                                   Index = i++, 
                                   Width = 70
                               });
                gm.Columns.Add(new ColumnMetadata(tvm.DeadDensity)
                               {
                                   ColumnVisibility = ColumnVisibility.Frozen, 
                                   Index = i++, 
                                   Width = 70
                               });
                // Last column, so i is used without incrementing.
                gm.Columns.Add(new ColumnMetadata(tvm.TotalDensity)
                               {
                                   ColumnVisibility = ColumnVisibility.Frozen, 
                                   Index = i, 
                                   Width = 70
                               });

                return gm;
            }
        }
    }

}
