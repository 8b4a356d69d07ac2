/*
 * Names a tree species entry of an ocular layer from the layer's code and the entry's sequence.
 * The full name is the layer's own full name followed by that short name.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.UI.Displays.Domain.GroundCall
{
    public class LayerTreeSpeciesDisplay : Display<OcularLayerTreeSpecies>
    {
        public LayerTreeSpeciesDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(Utility.Tracking.ISelfTracking instance)
        {
            var layerTreeSpecies = (OcularLayerTreeSpecies)instance;
            // The layer is fetched here and again inside Name, so FullName looks it up twice.
            var layer = Global.Layer(layerTreeSpecies.OcularLayerId);
            return string.Format("{0}, {1}", DisplayProvider[typeof(OcularLayer)].FullName(layer), Name(instance));
        }

        public override string Name(Utility.Tracking.ISelfTracking instance)
        {
            var layerTreeSpecies = (OcularLayerTreeSpecies)instance;
            var layer = Global.Layer(layerTreeSpecies.OcularLayerId);
            // Layer code A and sequence 2 give "Ocular Layer A SPP 2".
            return string.Format("Ocular Layer {0} SPP {1}", layer.Code, layerTreeSpecies.Sequence);
        }
    }
}
