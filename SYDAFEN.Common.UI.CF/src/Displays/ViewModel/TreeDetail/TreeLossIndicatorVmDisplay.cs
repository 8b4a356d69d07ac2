/*
 * Builds display names for a tree loss indicator by looking up its parent tree detail in
 * Global.TreeDetails and combining that detail's display names with the loss code. Each method
 * repeats the lookup by TreeMeasurementId.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Reactive;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail
{
    public class TreeLossIndicatorVmDisplay : Display<TreeLossIndicatorVm>
    {
        public TreeLossIndicatorVmDisplay(IClassMetadataProvider classMetadataProvider)
                : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var treeLoss = (TreeLossIndicatorVm) instance;
            // Single needs exactly one tree detail whose Id equals TreeMeasurementId; none or
            // several throws.
            var treeDetail = Global.TreeDetails.Single(td => td.Id == treeLoss.TreeMeasurementId);
            // Name already starts with the tree detail's name, so code "B" gives "<detail full
            // name>, <detail name> Loss B".
            var fullName = $"{DisplayProvider[typeof(TreeDetailVm)].FullName(treeDetail)}, {Name(instance)}";
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var treeLoss = (TreeLossIndicatorVm) instance;
            var treeDetail = Global.TreeDetails.Single(td => td.Id == treeLoss.TreeMeasurementId);
            var name = $"{DisplayProvider[typeof(TreeDetailVm)].Name(treeDetail)} Loss {treeLoss.Code}";
            return name;
        }

        public override string ShortName(ISelfTracking instance)
        {
            var treeLoss = (TreeLossIndicatorVm) instance;
            var treeDetail = Global.TreeDetails.Single(td => td.Id == treeLoss.TreeMeasurementId);
            // Follows the same pattern as Name, but uses the detail's short name.
            var shortName = $"{DisplayProvider[typeof(TreeDetailVm)].ShortName(treeDetail)} Loss {treeLoss.Code}";
            return shortName;
        }
    }
}
