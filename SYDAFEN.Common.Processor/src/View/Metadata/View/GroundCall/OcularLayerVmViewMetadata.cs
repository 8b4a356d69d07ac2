/*
 * Describes how the Ocular Layer panel and its fields are shown. The constructor sets the
 * panel-level text, and each expression-bodied getter builds a fresh ControlMetadata over the
 * matching member of ClassMetadata, adding a label and usually a tooltip. Species1 to Species6
 * pair by number with SpeciesPercent1 to SpeciesPercent6, giving six species-and-percent entries.
 * Because every read builds a new instance, settings changed on a returned control are lost on the
 * next read.
 */
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall {
    public class OcularLayerVmViewMetadata : ClassViewMetadata<OcularLayerVmMetadata> {
        public OcularLayerVmViewMetadata() {
            // ErrorMsg and SaveMsg hold the panel's text for a failed save and for a save in
            // progress.
            ErrorMsg = "Unable to save the Ocular Layer data.";
            Label = "Ocular Layer";
            // Label must be assigned first, because Tag and the panel tooltip copy its current
            // value; moving these two lines above it would copy whatever Label held before.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Ocular Layer ...";
        }

        /// <summary>
        /// Unlike the calculated layer's Code, this tooltip has no trailing period.
        /// </summary>
        public ControlMetadata Code => new ControlMetadata(ClassMetadata.Code) {
            ReadOnly = true,
            Label = "L",
            ToolTip = new TextToolTip(Name)
        };

        /// <summary>
        /// Each species field sets only a label and a tooltip here, with no MaxLen or NumericType,
        /// unlike the calculated layer's BasalArea field.
        /// </summary>
        public ControlMetadata Species1 => new ControlMetadata(ClassMetadata.Species1) {
            Label = "SP1",
            ToolTip = new TextToolTip("Enter Species 1.")
        };

        public ControlMetadata Species2 => new ControlMetadata(ClassMetadata.Species2) {
            Label = "SP2",
            ToolTip = new TextToolTip("Enter Species 2.")
        };

        public ControlMetadata Species3 => new ControlMetadata(ClassMetadata.Species3) {
            Label = "SP3",
            ToolTip = new TextToolTip("Enter Species 3.")
        };

        public ControlMetadata Species4 => new ControlMetadata(ClassMetadata.Species4) {
            Label = "SP4",
            ToolTip = new TextToolTip("Enter Species 4.")
        };

        public ControlMetadata Species5 => new ControlMetadata(ClassMetadata.Species5) {
            Label = "SP5",
            ToolTip = new TextToolTip("Enter Species 5.")
        };

        public ControlMetadata Species6 => new ControlMetadata(ClassMetadata.Species6) {
            Label = "SP6",
            ToolTip = new TextToolTip("Enter Species 6.")
        };
        /// <summary>
        /// All six percent fields share the label "%", so only their position tells them apart.
        /// </summary>
        public ControlMetadata SpeciesPercent1 => new ControlMetadata(ClassMetadata.SpeciesPercent1) {
            Label = "%",
            ToolTip = new TextToolTip("Enter Percent for Species 1.")
        };
        /// <summary>
        /// Like SpeciesPercent1, this percent field sets no NumericType or MaxLen.
        /// </summary>
        public ControlMetadata SpeciesPercent2 => new ControlMetadata(ClassMetadata.SpeciesPercent2) {
            Label = "%",
            ToolTip = new TextToolTip("Enter Percent for Species 2.")
        };
        public ControlMetadata SpeciesPercent3 => new ControlMetadata(ClassMetadata.SpeciesPercent3) {
            Label = "%",
            ToolTip = new TextToolTip("Enter Percent for Species 3.")
        };
        public ControlMetadata SpeciesPercent4 => new ControlMetadata(ClassMetadata.SpeciesPercent4) {
            Label = "%",
            ToolTip = new TextToolTip("Enter Percent for Species 4.")
        };
        public ControlMetadata SpeciesPercent5 => new ControlMetadata(ClassMetadata.SpeciesPercent5) {
            Label = "%",
            ToolTip = new TextToolTip("Enter Percent for Species 5.")
        };
        public ControlMetadata SpeciesPercent6 => new ControlMetadata(ClassMetadata.SpeciesPercent6) {
            Label = "%",
            ToolTip = new TextToolTip("Enter Percent for Species 6.")
        };
        /// <summary>
        /// The label is the name of the class metadata plus a colon, and no tooltip is set.
        /// </summary>
        public ControlMetadata Comments => new ControlMetadata(ClassMetadata.Comments) {
            Multiline = true,
            Label = ClassMetadata.Name.AppendColon()
        };
        
        /// <summary>
        /// Density keeps the SPH label used on the calculated layer panel, but here it is not
        /// read-only and its tooltip asks the user to enter a value.
        /// </summary>
        public ControlMetadata Density => new ControlMetadata(ClassMetadata.Density) {
            Label = "SPH",
            ToolTip = new TextToolTip("Enter Stems/HA.")
        };
    }
}
