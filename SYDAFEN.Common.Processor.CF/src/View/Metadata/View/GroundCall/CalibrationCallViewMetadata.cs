/*
 * Describes the calibration call form. The constructor sets its labels and its save and error
 * messages, and each property builds new metadata on every read. Bound controls take a field of
 * ClassMetadata and a tooltip built from that field's own Name. The Lbl properties are
 * caption-only controls with no field, and one grid lists non-vegetated cover. The Section numbers
 * set here are 10 for site position, 12 for shrubs, 15 for herbs and bryoids, 20 for soil regime
 * and 25 for the grid.
 */
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class CalibrationCallViewMetadata : ClassViewMetadata<CalibrationCallMetadata>
    {
        public CalibrationCallViewMetadata()
        {
            ErrorMsg = "Unable to save the Calibration Call data.";
            Label = "Calibration Call";
            // Tag and the form tooltip copy Label, so all three change together.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Calibration Call ...";
        }

        /// <summary>
        /// ClassMetadata.BryoidCoverPercent is read twice: once to bind the control and once for
        /// its Name.
        /// </summary>
        public ControlMetadata BryoidCoverPercent
        {
            get
            {
                // The tooltip reads the field's own Name, so each control's tooltip names its own
                // field.
                var labelConfig = new ControlMetadata(ClassMetadata.BryoidCoverPercent) {
                    Label = "Bryoid %",
                    Section = 15,
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.BryoidCoverPercent.Name)
                };
                return labelConfig;
            }
        }

        public ControlMetadata HerbCoverPercent
        {
            get
            {
                var labelConfig = new ControlMetadata(ClassMetadata.HerbCoverPercent) {
                    Label = "Cover %",
                    Section = 15,
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.HerbCoverPercent.Name)
                };
                return labelConfig;
            }
        }

        public ControlMetadata HerbCoverType
        {
            get
            {
                var labelConfig = new ControlMetadata(ClassMetadata.HerbCoverType) {
                    Label = "Cover Type",
                    Section = 15,
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.HerbCoverType.Name)
                };
                return labelConfig;
            }
        }

        public ControlMetadata LblHerbs
        {
            get
            {
                // Built with the parameterless constructor, so it is bound to no field and sets no
                // Section; it only supplies a caption.
                var labelConfig = new ControlMetadata {
                    Label = "Herbs",
                };
                return labelConfig;
            }
        }

        public ControlMetadata LblShrubs
        {
            get
            {
                var labelConfig = new ControlMetadata {
                    Label = "Shrubs",
                };
                return labelConfig;
            }
        }

        public ControlMetadata LblSoilRegime
        {
            get
            {
                var labelConfig = new ControlMetadata {
                    Label = "Soil Regime",
                };
                return labelConfig;
            }
        }

        /// <summary>
        /// The grid's Name is "Non-Vegetated Cover", and its columns come from a new
        /// NonVegetatedCoverMetadata created on each read.
        /// </summary>
        public GridMetadata MomVegetatedCoverGrid
        {
            get
            {
                // Category takes index 0 through the post-increment, and CoverPercent takes index
                // 1 from the counter without incrementing it.
                int indexCounter = 0;

                var gridMetadata = new GridMetadata {
                    Section = 25,
                    Name = "Non-Vegetated Cover"
                };

                var nonVegetatedCoverMetadata = new NonVegetatedCoverMetadata();

                gridMetadata.Columns.Add(new ColumnMetadata(nonVegetatedCoverMetadata.Category) {
                    ColumnVisibility = Metadata.Core.ColumnVisibility.Frozen,
                    Index = indexCounter++,
                    Label = "Cat.",
                    ToolTip = new TextToolTip("Enter " + nonVegetatedCoverMetadata.Category.Name),
                    Width = 55
                });

                // Both columns are Frozen. The "\r\n" in this label splits its header over two
                // lines.
                gridMetadata.Columns.Add(new ColumnMetadata(nonVegetatedCoverMetadata.CoverPercent) {
                    ColumnVisibility = Metadata.Core.ColumnVisibility.Frozen,
                    Index = indexCounter,
                    Label = "Cover\r\nPercent",
                    ToolTip = new TextToolTip("Enter " + nonVegetatedCoverMetadata.CoverPercent.Name),
                    Width = 100
                });

                // No MaxRows or row permissions are set, unlike the coarse woody debris grids.
                return gridMetadata;
            }
        }

        public ControlMetadata ShrubCrownClosurePercent
        {
            get
            {
                var labelConfig = new ControlMetadata(ClassMetadata.ShrubCrownClosurePercent) {
                    Label = "Closure %",
                    Section = 12,
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.ShrubCrownClosurePercent.Name)
                };
                return labelConfig;
            }
        }

        public ControlMetadata ShrubHeight
        {
            get
            {
                // F1 shows the shrub height with one decimal, so 1.83 displays as 1.8.
                var labelConfig = new ControlMetadata(ClassMetadata.ShrubHeight) {
                    Format = "F1",
                    Label = "Height",
                    Section = 12,
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.ShrubHeight.Name)
                };
                return labelConfig;
            }
        }

        public ControlMetadata SitePositionMeso
        {
            get
            {
                // Only Section and the tooltip are set here; no Label is given, unlike the other
                // bound controls.
                var labelConfig = new ControlMetadata(ClassMetadata.SitePositionMeso) {
                    Section = 10,
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.SitePositionMeso.Name)
                };
                return labelConfig;
            }
        }

        public ControlMetadata SoilMoistureRegime
        {
            get
            {
                var labelConfig = new ControlMetadata(ClassMetadata.SoilMoistureRegime) {
                    Label = "Moisture",
                    Section = 20,
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.SoilMoistureRegime.Name)
                };
                return labelConfig;
            }
        }

        public ControlMetadata SoilNutrientRegime
        {
            get
            {
                var labelConfig = new ControlMetadata(ClassMetadata.SoilNutrientRegime) {
                    Label = "Nutrient",
                    Section = 20,
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.SoilNutrientRegime.Name)
                };
                return labelConfig;
            }
        }
    }
}
