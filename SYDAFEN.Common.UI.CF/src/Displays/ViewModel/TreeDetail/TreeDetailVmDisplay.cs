/*
 * Formats names for a tree detail view model from its tree number and the plot measurement it
 * belongs to. Name appends '#' and the number to the base name. FullName and ShortName both look
 * up the plot measurement through the domain processor and prefix its full or short display name.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail
{
    public class TreeDetailVmDisplay : Display<TreeDetailVm>
    {
        public TreeDetailVmDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider) {}

        public override string FullName(ISelfTracking instance) {
            var treeDetailVm = (TreeDetailVm) instance;

            var plotMeasurement = DomainProcessor.PlotMeasurement(treeDetailVm.PlotMeasurementId);
            var fullName = string.Format("{0}, {1}", DisplayProvider[typeof (PlotMeasurement)].FullName(plotMeasurement), Name(instance));

            return fullName;
        }

        public override string Name(ISelfTracking instance) {
            var treeDetailVm = (TreeDetailVm)instance;

            var name = string.Format("{0} #{1}", base.Name(instance), treeDetailVm.Number);

            return name;
        }

        public override string ShortName(ISelfTracking instance) {
            var treeDetailVm = (TreeDetailVm) instance;

            var plotMeasurement = DomainProcessor.PlotMeasurement(treeDetailVm.PlotMeasurementId);
            // The short form drops the base name and uses 'Tr' plus the number, e.g. tree 12 gives
            // '<plot short name> Tr12'.
            var shortName = string.Format("{0} Tr{1}", DisplayProvider[typeof (PlotMeasurement)].ShortName(plotMeasurement), treeDetailVm.Number);

            return shortName;
        }
    }
}
