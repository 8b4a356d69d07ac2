/*
 * Binds OcularLayerVm items to the OcularLayers collection of a CalibrationCall. The parent and
 * the property name, taken with nameof, are passed to ViewModelChildCollection; the parameterless
 * constructor passes neither.
 */
namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    using System.Collections.Generic;
    using Domain.Data;
    using SYDAFEN.Common.Utility.Tracking;
    using SYDAFEN.Common.ViewModel.Model.Core;


    public class OcularLayerVmCollection : ViewModelChildCollection<CalibrationCall, OcularLayer,
        IIdSelfTrackingCollection<OcularLayer>, OcularLayerVm>
    {
        public OcularLayerVmCollection()
        {
        }

        public OcularLayerVmCollection(CalibrationCall parent, IEnumerable<OcularLayerVm> layerVms)
            : base(parent, layerVms, nameof(CalibrationCall.OcularLayers))
        {
        }
    }
}
