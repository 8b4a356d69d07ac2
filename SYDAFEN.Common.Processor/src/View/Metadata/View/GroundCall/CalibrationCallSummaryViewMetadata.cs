/*
 * Describes the layout of three grids for a ground call summary screen as metadata, not as
 * controls. Each grid property builds a fresh GridMetadata on every read and adds its columns in a
 * fixed order. Most columns take their field metadata from a newly created helper view metadata
 * object for calculated layers, ocular layers or totals. The Code and Density fields come from
 * this class's own ClassMetadata. A local counter gives each column its index in the order the
 * columns are added, and the constructor only sets inherited captions and messages.
 */
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class CalibrationCallSummaryViewMetadata : Core.ClassViewMetadata<OcularLayerVmMetadata>
    {
        public CalibrationCallSummaryViewMetadata()
        {
            ErrorMsg = "Unable to save the ground call summary data.";
            Label = "Layer";
            // Tag and ToolTip copy Label right after it is set, so both start from "Layer".
            Tag = this.Label;
            ToolTip = new ToolTip.TextToolTip(this.Label);
            SaveMsg = "Saving ground call summary ...";
        }

        public Core.GridMetadata CalculatedLayersGrid
        {
            // A new grid and new column objects are built on every read, so a caller that changes
            // the returned grid does not affect the next read.
            get
            {
                // The counter numbers columns as they are added: Code is 0, SpeciesComposition is
                // 1, and so on up to Density at 7. The last column uses index without ++ because
                // nothing follows it. A column added after Density must change that to index++, or
                // both columns would get index 7.
                var index = 0;
                var grid = new Core.GridMetadata
                {
                    MaxRows = 10,
                    Name = "Ground Call Calculated Layers",
                    ReadOnly = true,
                    Section = 5
                };

                #region Columns

                // Supplies the fields for columns 1 to 6 and the caption of the Density column.
                var layer = new CalculatedLayerVmViewMetadata();

                grid.Columns.Add(new Core.ColumnMetadata(ClassMetadata.Code)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(layer.SpeciesComposition)
                {
                    HasRightHandBorder = true,
                    Index = index++,
                    Width = 350
                });

                grid.Columns.Add(new Core.ColumnMetadata(layer.AverageTotalAge1)
                {
                    Index = index++,
                    Width = 65
                });

                // The border flag sits on the height column of each age/height pair, so indexes
                // 2–3 and 4–5 end as separate groups.
                grid.Columns.Add(new Core.ColumnMetadata(layer.AverageHeight1)
                {
                    HasRightHandBorder = true,
                    Index = index++,
                    Width = 65
                });

                grid.Columns.Add(new Core.ColumnMetadata(layer.AverageTotalAge2)
                {
                    Index = index++,
                    Width = 65
                });

                grid.Columns.Add(new Core.ColumnMetadata(layer.AverageHeight2)
                {
                    HasRightHandBorder = true,
                    Index = index++,
                    Width = 65
                });

                grid.Columns.Add(new Core.ColumnMetadata(layer.BasalArea)
                {
                    Index = index++,
                    Width = 70
                });

                // The data is bound to this class's own Density field, but the caption comes from
                // the helper's Density label and the tooltip is fixed text. Changing the helper's
                // label therefore changes this header without moving the binding.
                grid.Columns.Add(new Core.ColumnMetadata(ClassMetadata.Density)
                {
                    Index = index,
                    Label = layer.Density.Label,
                    ToolTip = new ToolTip.TextToolTip("Stems/HA for the Layer."),
                    Width = 70
                });

                #endregion

                return grid;
            }
        }

        public Core.GridMetadata OcularLayersGrid
        {
            // Built the same way as the calculated grid, except that ReadOnly is not set. Its 14
            // columns run from Code at 0, through six species/percent pairs at 1–12, to Density at
            // 13.
            get
            {
                var index = 0;
                var grid = new Core.GridMetadata
                {
                    MaxRows = 10,
                    Name = "Ground Call Ocular Layers",
                    Section = 5
                };

                #region Columns

                // Read only for the percent caption, which replaces the default label on the first
                // and third percent columns.
                var layerSpecies = new LayerTreeSpeciesViewMetadata();
                var ocularLayers = new OcularLayerVmViewMetadata();

                grid.Columns.Add(new Core.ColumnMetadata(ClassMetadata.Code)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.Species1)
                {
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.SpeciesPercent1)
                {
                    Index = index++,
                    Label = layerSpecies.SpeciesPercent.Label,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.Species2)
                {
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.SpeciesPercent2)
                {
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.Species3)
                {
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.SpeciesPercent3)
                {
                    HasRightHandBorder = true,
                    Index = index++,
                    Label = layerSpecies.SpeciesPercent.Label,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.Species4)
                {
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.SpeciesPercent4)
                {
                    HasRightHandBorder = true,
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.Species5)
                {
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.SpeciesPercent5)
                {
                    HasRightHandBorder = true,
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.Species6)
                {
                    Index = index++,
                    Width = 55
                });

                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.SpeciesPercent6)
                {
                    HasRightHandBorder = true,
                    Index = index++,
                    Width = 55
                });

                // This is the final column, so index is used without ++ and stays at 13.
                grid.Columns.Add(new Core.ColumnMetadata(ocularLayers.Density)
                {
                    Index = index,
                    Width = 70
                });

                #endregion

                return grid;
            }
        }

        public Core.GridMetadata TotalsGrid
        {
            // A one-row (MaxRows = 1), read-only grid placed in Section 10, while both layer grids
            // use Section 5. All six columns are frozen and have indexes 0 to 5.
            get
            {
                var index = 0;
                var grid = new Core.GridMetadata
                {
                    MaxRows = 1,
                    Name = "Ground Call Totals",
                    ReadOnly = true,
                    Section = 10
                };

                #region Columns

                var totals = new TotalsViewMetadata();

                grid.Columns.Add(new Core.ColumnMetadata(totals.LiveBasalArea)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index++,
                    Width = 70
                });

                grid.Columns.Add(new Core.ColumnMetadata(totals.DeadBasalArea)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index++,
                    Width = 70
                });

                // ReadOnly is also set on this column itself. Its right-hand border separates the
                // three basal area columns from the three density columns.
                grid.Columns.Add(new Core.ColumnMetadata(totals.TotalBasalArea)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    HasRightHandBorder = true,
                    Index = index++,
                    ReadOnly = true,
                    Width = 70
                });

                grid.Columns.Add(new Core.ColumnMetadata(totals.LiveDensity)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index++,
                    Width = 70
                });

                grid.Columns.Add(new Core.ColumnMetadata(totals.DeadDensity)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index++,
                    Width = 70
                });

                grid.Columns.Add(new Core.ColumnMetadata(totals.TotalDensity)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index,
                    Width = 70
                });

                #endregion

                return grid;
            }
        }
    }
}
