/*
 * Wraps the ocular layer view models of a calibration call as a child collection tied to the
 * parent's OcularLayers member.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Core;

namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    public class OcularLayerVmCollection : ViewModelChildCollection<CalibrationCall, OcularLayer, IIdSelfTrackingCollection<OcularLayer>, OcularLayerVm>
    {
        // constructors
        public OcularLayerVmCollection()
        {
        }

        /// <summary>
        /// nameof gives the text "OcularLayers" at compile time without reading parent, so the base
        /// gets the member name as a fixed string.
        /// </summary>
        public OcularLayerVmCollection(CalibrationCall parent, IEnumerable<OcularLayerVm> layerVms)
            : base(parent, layerVms, nameof(parent.OcularLayers))
        {
        }
    }
}
