/*
 * Labels the tree detail list. When the list is not empty, it is placed under the plot measurement
 * of its first item.
 */
using System.Linq;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail
{
    public class TreeDetailVmListDisplay : Display<IdSelfTrackingCollection<TreeDetailVm>>
    {
        public TreeDetailVmListDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var name = Name(instance);
                
            // Only the first item's PlotMeasurementId decides the prefix; the rest of the list is
            // not read.
            var td = ((IIdSelfTrackingCollection<TreeDetailVm>) instance).FirstOrDefault();

            // An empty collection gives just 'Tree Details List', with no plot prefix.
            if (td == null) return name;

            var pm = DomainProcessor.PlotMeasurement(td.PlotMeasurementId);

            return $"{DisplayProvider[typeof (PlotMeasurement)].FullName(pm)}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            return "Tree Details List";
        }
    }
}
