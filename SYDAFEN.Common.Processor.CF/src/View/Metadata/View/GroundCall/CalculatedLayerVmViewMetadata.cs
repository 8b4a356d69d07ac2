/*
 * Describes the calculated layer view. The constructor sets the form-level label, tag and tooltip,
 * plus the messages shown while saving and when saving fails. Each property builds a new
 * ControlMetadata for one layer field, with its label and tooltip. The layer code, the species
 * composition and the three ocular species fields are read-only. The heights, ages, basal area and
 * density set no ReadOnly value here.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class CalculatedLayerVmViewMetadata : ClassViewMetadata<CalculatedLayerVmMetadata>
    {
        public CalculatedLayerVmViewMetadata()
        {
            ErrorMsg = "Unable to save the Calculated Layer data.";
            Label = "Calculated Layer";
            // Label must be assigned first, because Tag and the tooltip copy its value at this
            // point.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Calculated Layer ...";
        }

        public ControlMetadata AverageHeight1
        {
            get
            {
                // F1 shows one decimal place, so 18.24 is displayed as 18.2.
                var controlMetadata = new ControlMetadata(ClassMetadata.AverageHeight1)
                {
                    Format = "F1",
                    Label = "Ht 1"
                };
                // The tooltip is assigned after the object initializer but before the object is
                // returned, so callers always receive it set.
                controlMetadata.ToolTip = new TextToolTip("Avg. Total Ht for for Leading Species.");
                return controlMetadata;
            }
        }

        public ControlMetadata AverageHeight2
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.AverageHeight2)
                {
                    Label = "Ht 2"
                };
                controlMetadata.ToolTip = new TextToolTip("Avg. Total Ht for for Second Species.");
                return controlMetadata;
            }
        }

        public ControlMetadata AverageTotalAge1
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.AverageTotalAge1)
                {
                    Label = " Age 1"
                };
                controlMetadata.ToolTip = new TextToolTip("Avg. Total Age for for Leading Species.");
                return controlMetadata;
            }
        }

        public ControlMetadata AverageTotalAge2
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.AverageTotalAge2)
                {
                    Label = "Age 2"
                };
                controlMetadata.ToolTip = new TextToolTip("Avg. Total Age for for Second Species.");
                return controlMetadata;
            }
        }

        public ControlMetadata BasalArea
        {
            get
            {
                // Input is limited to four characters and is handled as the Numeric4 numeric type.
                var controlMetadata = new ControlMetadata(ClassMetadata.BasalArea)
                {
                    Label = "BA",
                    MaxLen = 4,
                    NumericType = Utility.Numerics.Numeric.Numeric4,
                    ToolTip = new TextToolTip("Total Basal Area/HA for the Layer.")
                };
                return controlMetadata;
            }
        }

        public ControlMetadata Code
        {
            get
            {
                // The code field is display-only and carries the single-letter label "L".
                var controlMetadata = new ControlMetadata(ClassMetadata.Code)
                {
                    ReadOnly = true,
                    Label = "L"
                };
                // The tooltip text comes from the inherited Name at the time the property is read,
                // followed by a period.
                controlMetadata.ToolTip = new TextToolTip(Name + ".");
                return controlMetadata;
            }
        }

        public ControlMetadata Density
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.Density)
                {
                    Label = "SPH"
                };
                controlMetadata.ToolTip = new TextToolTip("Trees/HA for the Layer.");
                return controlMetadata;
            }
        }

        public ControlMetadata SpeciesComposition
        {
            get
            {
                // The species composition is shown read-only; this metadata offers no way to edit
                // it.
                var controlMetadata = new ControlMetadata(ClassMetadata.SpeciesComposition)
                {
                    Label = "Species Comp",
                    ReadOnly = true
                };
                controlMetadata.ToolTip = new TextToolTip("Species Composition of the Layer.");
                return controlMetadata;
            }
        }

        public ControlMetadata OcularSpecies
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.OcularSpecies)
                {
                    Label = "Ocular Comp",
                    ReadOnly = true
                };
                controlMetadata.ToolTip = new TextToolTip("Ocular Species of the Layer.");
                return controlMetadata;
            }
        }

        public ControlMetadata OcularSpecies1
        {
            get
            {
                // Both numbered ocular species fields are read-only summaries labelled
                // species-age-height.
                var controlMetadata = new ControlMetadata(ClassMetadata.OcularSpecies1)
                {
                    Label = "Spp1-Age-Ht",
                    ReadOnly = true
                };
                controlMetadata.ToolTip = new TextToolTip("First Ocular Species of the Layer.");
                return controlMetadata;
            }
        }

        public ControlMetadata OcularSpecies2
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.OcularSpecies2)
                {
                    Label = "Spp2-Age-Ht",
                    ReadOnly = true
                };
                controlMetadata.ToolTip = new TextToolTip("Second Ocular Species of the Layer.");
                return controlMetadata;
            }
        }
    }
}
