/*
 * Describes how the Ocular Layer view-model's fields appear on screen. Each property getter wraps
 * the matching OcularLayerVmMetadata entry in a new ControlMetadata with a short label and, for
 * all but Comments, a tooltip. The constructor sets class-level captions plus the save and error
 * messages. Because every getter builds a fresh object, changes made to a returned ControlMetadata
 * are not seen on the next read.
 */
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class OcularLayerVmViewMetadata : ClassViewMetadata<OcularLayerVmMetadata>
    {
        /// <summary>
        /// Label drives both Tag and the class tooltip, so Label must be assigned before those two
        /// lines.
        /// </summary>
        public OcularLayerVmViewMetadata()
        {
            ErrorMsg = "Unable to save the Ocular Layer data.";
            Label = "Ocular Layer";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Ocular Layer ...";
        }

        public ControlMetadata Code
        {
            get
            {
                // Code is shown read-only with the label "L". Its tooltip text comes from the Name
                // property, whereas Comments uses ClassMetadata.Name.
                var metadata = new ControlMetadata(ClassMetadata.Code) { ReadOnly = true, Label = "L" };
                metadata.ToolTip = new TextToolTip(Name);
                return metadata;
            }
        }

        /// <summary>
        /// Species1 to Species6 share one pattern: each reads the same-named entry from
        /// ClassMetadata, labels it SPn, and uses the tooltip "Enter Species n.".
        /// </summary>
        public ControlMetadata Species1
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.Species1) { Label = "SP1" };
                metadata.ToolTip = new TextToolTip("Enter Species 1.");
                return metadata;
            }
        }

        public ControlMetadata Species2
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.Species2) { Label = "SP2" };
                metadata.ToolTip = new TextToolTip("Enter Species 2.");
                return metadata;
            }
        }

        public ControlMetadata Species3
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.Species3) { Label = "SP3" };
                metadata.ToolTip = new TextToolTip("Enter Species 3.");
                return metadata;
            }
        }

        public ControlMetadata Species4
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.Species4) { Label = "SP4" };
                metadata.ToolTip = new TextToolTip("Enter Species 4.");
                return metadata;
            }
        }

        public ControlMetadata Species5
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.Species5) { Label = "SP5" };
                metadata.ToolTip = new TextToolTip("Enter Species 5.");
                return metadata;
            }
        }

        public ControlMetadata Species6
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.Species6) { Label = "SP6" };
                metadata.ToolTip = new TextToolTip("Enter Species 6.");
                return metadata;
            }
        }

        /// <summary>
        /// All six percent controls share the label "%", so only their tooltips say which species
        /// each percentage belongs to.
        /// </summary>
        public ControlMetadata SpeciesPercent1
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.SpeciesPercent1) { Label = "%" };
                metadata.ToolTip = new TextToolTip("Enter Percent for Species 1.");
                return metadata;
            }
        }

        public ControlMetadata SpeciesPercent2
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.SpeciesPercent2) { Label = "%" };
                metadata.ToolTip = new TextToolTip("Enter Percent for Species 2.");
                return metadata;
            }
        }

        public ControlMetadata SpeciesPercent3
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.SpeciesPercent3) { Label = "%" };
                metadata.ToolTip = new TextToolTip("Enter Percent for Species 3.");
                return metadata;
            }
        }

        public ControlMetadata SpeciesPercent4
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.SpeciesPercent4) { Label = "%" };

                metadata.ToolTip = new TextToolTip("Enter Percent for Species 4.");
                return metadata;
            }
        }

        public ControlMetadata SpeciesPercent5
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.SpeciesPercent5) { Label = "%" };
                metadata.ToolTip = new TextToolTip("Enter Percent for Species 5.");
                return metadata;
            }
        }

        public ControlMetadata SpeciesPercent6
        {
            get
            {
                var metadata = new ControlMetadata(ClassMetadata.SpeciesPercent6) { Label = "%" };
                metadata.ToolTip = new TextToolTip("Enter Percent for Species 6.");
                return metadata;
            }
        }

        /// <summary>
        /// Comments is multiline, labelled with ClassMetadata.Name followed by a colon through
        /// AppendColon, and gets no tooltip.
        /// </summary>
        public ControlMetadata Comments
        { get { return new ControlMetadata(ClassMetadata.Comments) { Multiline = true, Label = ClassMetadata.Name.AppendColon() }; } }

        public ControlMetadata Density
        {
            get
            {
                // Density is labelled "SPH" and its tooltip asks for "Stems/HA".
                var metadata = new ControlMetadata(ClassMetadata.Density) { Label = "SPH" };
                metadata.ToolTip = new TextToolTip("Enter Stems/HA.");
                return metadata;
            }
        }
    }
}
