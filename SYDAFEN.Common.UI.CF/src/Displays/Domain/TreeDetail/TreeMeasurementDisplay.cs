/*
 * Builds display labels for a tree measurement by joining its plot measurement's labels with the
 * tree's number. FullName and ShortName both fetch the plot measurement through the domain
 * processor and ask the PlotMeasurement display from DisplayProvider for its label. Name appends
 * "#" and TreeNumber to the base name.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.TreeDetail
{
    public class TreeMeasurementDisplay : Display<TreeMeasurement>
    {
        public TreeMeasurementDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var treeMeasurement = (TreeMeasurement) instance;
            PlotMeasurement plotMeasurement = DomainProcessor.PlotMeasurement(treeMeasurement.PlotMeasurementId);
            // With a plot label P and a name N the result is "P, N".
            string fullName = string.Format("{0}, {1}", 
                                            DisplayProvider[typeof (PlotMeasurement)].FullName(plotMeasurement),
                                            Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var treeMeasurement = (TreeMeasurement) instance;
            // A base name N and tree number 12 give "N #12".
            string name = string.Format("{0} #{1}", base.Name(instance), treeMeasurement.TreeNumber);
            return name;
        }

        public override string ShortName(ISelfTracking instance)
        {
            var treeMeasurement = (TreeMeasurement) instance;
            PlotMeasurement plotMeasurement = DomainProcessor.PlotMeasurement(treeMeasurement.PlotMeasurementId);
            // The number here comes from the global tree details matched by TreeId, not from
            // TreeNumber; First throws when no detail matches, and a plot label P with tree 12
            // gives "P Tr12".
            string shortName = string.Format("{0} Tr{1}",
                                            DisplayProvider[typeof(PlotMeasurement)].ShortName(plotMeasurement),
                                            Global.TreeDetails.First(td => td.TreeId == treeMeasurement.TreeId).Number);
            return shortName;
        }
    }
}
