/*
 * Labels a tree loss indicator under its tree. Each method looks up the owning TreeDetailVm in
 * Global.TreeDetails by TreeMeasurementId. It then extends the TreeDetailVm display's label of the
 * same width with 'Loss' and the indicator code.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail
{
    public class TreeLossIndicatorVmDisplay : Display<TreeLossIndicatorVm>
    {
        public TreeLossIndicatorVmDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var treeLoss = (TreeLossIndicatorVm)instance;

            // Single throws unless exactly one tree detail has that Id. Each method repeats the
            // same lookup.
            var td = Global.TreeDetails.Single(td => td.Id == treeLoss.TreeMeasurementId);

            return $"{DisplayProvider[typeof (TreeDetailVm)].FullName(td)}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var treeLoss = (TreeLossIndicatorVm)instance;

            var td = Global.TreeDetails.Single(td => td.Id == treeLoss.TreeMeasurementId);

            return $"{DisplayProvider[typeof (TreeDetailVm)].Name(td)} Loss {treeLoss.Code}";
        }

        public override string ShortName(ISelfTracking instance)
        {
            var treeLoss = (TreeLossIndicatorVm)instance;

            var td = Global.TreeDetails.Single(td => td.Id == treeLoss.TreeMeasurementId);

            // Name and ShortName differ only in the tree part. For code X, both end in 'Loss X'.
            return $"{DisplayProvider[typeof(TreeDetailVm)].ShortName(td)} Loss {treeLoss.Code}";
        }
    }
}
