/*
 * Sets how a calculated layer's fields appear on screen. The constructor fills the form-level
 * caption, tooltip and save and error messages. Each property wraps one field of
 * CalculatedLayerVmMetadata in a ControlMetadata with a short label and tooltip, and some also get
 * a format, length or read-only setting. The properties are expression-bodied, so every read
 * builds a new object, and changes made to a returned instance are lost on the next read.
 */
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall {
    public class CalculatedLayerVmViewMetadata : ClassViewMetadata<CalculatedLayerVmMetadata> {
        public CalculatedLayerVmViewMetadata() {
            ErrorMsg = "Unable to save the Calculated Layer data.";
            Label = "Calculated Layer";
            // Tag copies Label, so it must stay after Label is assigned; swapping the two lines
            // would leave Tag with whatever Label held before.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Calculated Layer ...";
        }

        /// <summary>
        /// "F1" is the .NET fixed-point pattern with one decimal place, so a height of 17.46
        /// formatted with it reads 17.5.
        /// </summary>
        public ControlMetadata AverageHeight1 => new ControlMetadata(ClassMetadata.AverageHeight1) {
            Format = "F1",
            Label = "Ht 1",
            ToolTip = new TextToolTip("Avg. Total Ht for for Leading Species.")
        };

        public ControlMetadata AverageHeight2 => new ControlMetadata(ClassMetadata.AverageHeight2) {
            Label = "Ht 2",
            ToolTip = new TextToolTip("Avg. Total Ht for for Second Species.")
        };

        public ControlMetadata AverageTotalAge1 => new ControlMetadata(ClassMetadata.AverageTotalAge1) {
            Label = " Age 1",
            ToolTip = new TextToolTip("Avg. Total Age for for Leading Species.")
        };

        public ControlMetadata AverageTotalAge2 => new ControlMetadata(ClassMetadata.AverageTotalAge2) {
            Label = "Age 2",
            ToolTip = new TextToolTip("Avg. Total Age for for Second Species.")
        };

        public ControlMetadata BasalArea => new ControlMetadata(ClassMetadata.BasalArea) {
            Label = "BA",
            MaxLen = 4,
            NumericType = Utility.Numerics.Numeric.Integral,
            ToolTip = new TextToolTip("Total Basal Area/HA for the Layer.")
        };

        /// <summary>
        /// Inside the initializer, Name refers to this view metadata's own Name, not the new
        /// control's, and is read again on each access before the period is added.
        /// </summary>
        public ControlMetadata Code => new ControlMetadata(ClassMetadata.Code) {
            ReadOnly = true,
            Label = "L",
            ToolTip = new TextToolTip(Name + ".")
        };

        public ControlMetadata Density => new ControlMetadata(ClassMetadata.Density) {
            Label = "SPH",
            ToolTip = new TextToolTip("Trees/HA for the Layer.")
        };

        /// <summary>
        /// This field and the three ocular species fields below are flagged read-only, so they are
        /// shown on the form but not offered for input.
        /// </summary>
        public ControlMetadata SpeciesComposition => new ControlMetadata(ClassMetadata.SpeciesComposition) {
            Label = "Species Comp",
            ReadOnly = true,
            ToolTip = new TextToolTip("Species Composition of the Layer.")
        };

        public ControlMetadata OcularSpecies => new ControlMetadata(ClassMetadata.OcularSpecies) {
            Label = "Ocular Comp",
            ReadOnly = true,
            ToolTip = new TextToolTip("Ocular Species of the Layer.")
        };

        public ControlMetadata OcularSpecies1 => new ControlMetadata(ClassMetadata.OcularSpecies1) {
            Label = "Spp1-Age-Ht",
            ReadOnly = true,
            ToolTip = new TextToolTip("First Ocular Species of the Layer.")
        };

        public ControlMetadata OcularSpecies2 => new ControlMetadata(ClassMetadata.OcularSpecies2) {
            Label = "Spp2-Age-Ht",
            ReadOnly = true,
            ToolTip = new TextToolTip("Second Ocular Species of the Layer.")
        };
    }
}
