/*
 * Supplies display names for vegetative plot item view models. Each item is labelled by the kind
 * of plot measurement it belongs to and its sequence number, and the full name adds the site
 * identifier in front.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.Utility.Tracking;


namespace SYDAFEN.Common.UI.Displays.ViewModel.Ecology
{
    public class VegetativePlotItemVmDisplay : Display<VegetativePlotItemVm>
    {
        
        #region Constructors
        public VegetativePlotItemVmDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        { }
        #endregion

        #region Overrides
        public override string FullName(ISelfTracking instance)
        {
            var fullName = string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var instEntity = (VegetativePlotItemVm)instance;
            // Looks up the owning plot measurement through the domain processor on every call.
            // TreeAndShrub gives "Tree & Shrub" and any other type gives "Herb & Moss", so
            // sequence 3 under a tree-and-shrub plot yields "Tree & Shrub #3".
            var instPlotMeasurement = DomainProcessor.PlotMeasurement(instEntity.PlotMeasurementId);
            
            string veptype;
            if (instPlotMeasurement.MeasurementType == PlotMeasurementType.TreeAndShrub)
            { 
                veptype = "Tree & Shrub";
            }
            else
            {
                veptype = "Herb & Moss";
            }
            
            var name = string.Format("{0} #{1}", veptype, instEntity.SequenceNumber);
            return name;
        }
        
        #endregion
    }
}
