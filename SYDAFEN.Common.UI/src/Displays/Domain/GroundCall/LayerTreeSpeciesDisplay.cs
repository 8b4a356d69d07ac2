/*
 * Builds display labels for an ocular layer tree species record. Each method first finds the
 * record's parent layer through Global.Layer, using the record's OcularLayerId.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.GroundCall
{
    public class LayerTreeSpeciesDisplay : Display<OcularLayerTreeSpecies>
    {
        public LayerTreeSpeciesDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var layerTreeSpecies = (OcularLayerTreeSpecies)instance;

            var layer = Global.Layer(layerTreeSpecies.OcularLayerId);

            // The full name starts with the label from the display registered for OcularLayer, so
            // the layer's own full name comes first. A comma and this record's Name follow.
            return $"{DisplayProvider[typeof (OcularLayer)].FullName(layer)}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var layerTreeSpecies = (OcularLayerTreeSpecies)instance;

            var layer = Global.Layer(layerTreeSpecies.OcularLayerId);

            // Name combines the layer's Code with the record's Sequence. For example, layer code A
            // and sequence 2 give 'Ocular Layer A SPP 2'.
            return $"Ocular Layer {layer.Code} SPP {layerTreeSpecies.Sequence}";
        }
    }
}
