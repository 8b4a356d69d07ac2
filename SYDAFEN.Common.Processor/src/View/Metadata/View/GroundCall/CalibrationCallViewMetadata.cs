/*
 * Describes the controls and the one grid of the calibration call entry screen as view metadata
 * bound to CalibrationCallMetadata fields. Each property returns a new ControlMetadata or
 * GridMetadata on every read. Field controls take their field from ClassMetadata, set a Section
 * number and build a tooltip from "Enter " plus the field's Name. Shrub fields share Section 12,
 * herb fields 15 and soil regime fields 20. The Lbl properties carry only a caption and are bound
 * to no field.
 */
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using System;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class CalibrationCallViewMetadata : Core.ClassViewMetadata<CalibrationCallMetadata>
    {
        public CalibrationCallViewMetadata()
        {
            ErrorMsg = "Unable to save the Calibration Call data.";
            Label = "Calibration Call";
            Tag = this.Label;
            ToolTip = new ToolTip.TextToolTip(this.Label);
            SaveMsg = "Saving Calibration Call ...";
        }

        public Core.ControlMetadata BryoidCoverPercent
        {
            get
            {
                // The tooltip comes from the field metadata's Name, so renaming the field changes
                // the tooltip text while the fixed Label stays the same.
                return new Core.ControlMetadata(ClassMetadata.BryoidCoverPercent)
                {
                    Label = "Bryoid %",
                    Section = 15,
                    ToolTip = new ToolTip.TextToolTip("Enter " + ClassMetadata.BryoidCoverPercent.Name)
                };
            }
        }

        public Core.ControlMetadata HerbCoverPercent
        {
            get
            {
                return new Core.ControlMetadata(ClassMetadata.HerbCoverPercent)
                {
                    Label = "Cover %",
                    Section = 15,
                    ToolTip = new ToolTip.TextToolTip("Enter " + ClassMetadata.HerbCoverPercent.Name)
                };
            }
        }

        public Core.ControlMetadata HerbCoverType
        {
            get
            {
                return new Core.ControlMetadata(ClassMetadata.HerbCoverType)
                {
                    Label = "Cover Type",
                    Section = 15,
                    ToolTip = new ToolTip.TextToolTip("Enter " + ClassMetadata.HerbCoverType.Name)
                };
            }
        }

        public Core.ControlMetadata LblHerbs
        {
            get
            {
                // Built with the parameterless constructor and no Section, so it is a caption with
                // no field behind it. Data-bound controls instead pass a field metadata object.
                return new Core.ControlMetadata()
                {
                    Label = "Herbs",
                };
            }
        }
        
        public Core.ControlMetadata LblShrubs
        {
            get
            {
                return new Core.ControlMetadata()
                {
                    Label = "Shrubs",
                };
            }
        }

        public Core.ControlMetadata LblSoilRegime
        {
            get
            {
                return new Core.ControlMetadata()
                {
                    Label = "Soil Regime"
                };
            }
        }

        public Core.GridMetadata MomVegetatedCoverGrid
        {
            get
            {
                // The grid has two frozen columns: Category at index 0 and CoverPercent at index
                // 1. CoverPercent is last, so its index is not incremented. Both columns bind to
                // fields of a new NonVegetatedCoverMetadata instance.
                var index = 0;
                var grid = new Core.GridMetadata
                {
                    Section = 25,
                    Name = "Non-Vegetated Cover"
                };

                #region Columns

                var nv = new NonVegetatedCoverMetadata();

                grid.Columns.Add(new Core.ColumnMetadata(nv.Category)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index++, 
                    Label = "Cat.", 
                    ToolTip = new ToolTip.TextToolTip("Enter " + nv.Category.Name),
                    Width = 55
                });

                // The \r\n line break splits the header into "Cover" and "Percent" on two lines.
                grid.Columns.Add(new Core.ColumnMetadata(nv.CoverPercent)
                {
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Index = index, 
                    Label = "Cover\r\nPercent",
                    ToolTip = new ToolTip.TextToolTip("Enter " + nv.CoverPercent.Name),
                    Width = 100
                });

                #endregion

                return grid;
            }
        }

        public Core.ControlMetadata ShrubCrownClosurePercent
        {
            get
            {
                return new Core.ControlMetadata(ClassMetadata.ShrubCrownClosurePercent)
                {
                    Label = "Closure %",
                    Section = 12,
                    ToolTip = new ToolTip.TextToolTip("Enter " + ClassMetadata.ShrubCrownClosurePercent.Name)
                };
            }
        }

        public Core.ControlMetadata ShrubHeight
        {
            get
            {
                // F1 is the fixed-point format with one decimal place, so a height of 3 would read
                // 3.0.
                return new Core.ControlMetadata(ClassMetadata.ShrubHeight)
                {
                    Format = "F1",
                    Label = "Height",
                    Section = 12,
                    ToolTip = new ToolTip.TextToolTip("Enter " + ClassMetadata.ShrubHeight.Name)
                };
            }
        }

        public Core.ControlMetadata SitePositionMeso
        {
            get
            {
                // No Label is set here, unlike the other field controls, so this control keeps
                // whatever caption the field-based ControlMetadata constructor assigns.
                return new Core.ControlMetadata(ClassMetadata.SitePositionMeso)
                {
                    Section = 10,
                    ToolTip = new ToolTip.TextToolTip("Enter " + ClassMetadata.SitePositionMeso.Name)
                };
            }
        }

        public Core.ControlMetadata SoilMoistureRegime
        {
            get
            {
                // Moisture and Nutrient share Section 20 under short captions, and the full field
                // name appears only in the tooltip.
                return new Core.ControlMetadata(ClassMetadata.SoilMoistureRegime)
                {
                    Label = "Moisture",
                    Section = 20,
                    ToolTip = new ToolTip.TextToolTip("Enter " + ClassMetadata.SoilMoistureRegime.Name)
                };
            }
        }

        public Core.ControlMetadata SoilNutrientRegime
        {
            get
            {
                return new Core.ControlMetadata(ClassMetadata.SoilNutrientRegime)
                {
                    Label = "Nutrient",
                    Section = 20,
                    ToolTip = new ToolTip.TextToolTip("Enter " + ClassMetadata.SoilNutrientRegime.Name)
                };
            }
        }
    }
}
