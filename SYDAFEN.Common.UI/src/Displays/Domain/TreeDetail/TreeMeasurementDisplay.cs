/*
 * Labels a tree measurement. The full and short names place it under its plot measurement, which
 * DomainProcessor finds by PlotMeasurementId. Name only adds the tree number to the base name.
 */
using System.Linq;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.TreeDetail
{
    public class TreeMeasurementDisplay : Display<TreeMeasurement>
    {
        public TreeMeasurementDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var tree = (TreeMeasurement)instance;

            var pm = DomainProcessor.PlotMeasurement(tree.PlotMeasurementId);

            // The prefix comes from the PlotMeasurement display, so it follows that display's
            // site-purpose rules.
            return $"{DisplayProvider[typeof(PlotMeasurement)].FullName(pm)}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var tree = (TreeMeasurement)instance;
            return $"{base.Name(instance)} #{tree.TreeNumber}";
        }

        public override string ShortName(ISelfTracking instance)
        {
            var treeMeasurement = (TreeMeasurement)instance;

            var pm = DomainProcessor.PlotMeasurement(treeMeasurement.PlotMeasurementId);

            // The tree number here comes from the first tree detail with the same TreeId, not from
            // TreeNumber. First throws when no tree detail matches.
            return $"{DisplayProvider[typeof (PlotMeasurement)].ShortName(pm)} Tr{Global.TreeDetails.First(td => td.TreeId == treeMeasurement.TreeId).Number}";
        }
    }
}
