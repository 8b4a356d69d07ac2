/*
 * Produces titles for a collection of tree detail view models. Name is always the fixed text "Tree
 * Details List". FullName puts the full name of a plot measurement in front of it, taken from the
 * display registered for PlotMeasurement. An empty collection gets just the name.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail
{
    public class TreeDetailVmListDisplay : Display<IdSelfTrackingCollection<TreeDetailVm>>
    {
        public TreeDetailVmListDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var name = Name(instance);
            // Only the first item is read, so the prefix comes from that item's plot measurement
            // id.
            var item = ((IIdSelfTrackingCollection<TreeDetailVm>)instance).FirstOrDefault();
            if (item != null)
            {
                var plotMeasurement = DomainProcessor.PlotMeasurement(item.PlotMeasurementId);
                name = string.Format("{0}, {1}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement), Name(instance));
            }
            return name;
        }

        public override string Name(ISelfTracking instance)
        { 
            var name = "Tree Details List";
            return name;
        }

    }
}
