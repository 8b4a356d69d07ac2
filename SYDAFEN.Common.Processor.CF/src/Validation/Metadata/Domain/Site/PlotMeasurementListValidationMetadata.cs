/*
 * Attaches ground-call checks to collections of plot measurements. All four rules are correctable,
 * Prevent-level instance checks resolved through the injector and reported under "Tree Details
 * List" / "Tree Details". Field references come from tree detail view-model metadata rather than
 * plot measurement metadata, so each error highlights tree detail fields such as layer, species,
 * age and height.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// Used to validate PlotMeasurement lists
    /// </summary>
    public class PlotMeasurementListValidationMetadata : ListValidationMetadata
    {
        #region Constructor

        public PlotMeasurementListValidationMetadata() : base(typeof(IdSelfTrackingCollection<PlotMeasurement>))
        {
            // One tree detail metadata instance supplies the highlighted fields for all four
            // rules.
            TreeDetailVmMetadata treeDetailVmMetadata = new TreeDetailVmMetadata();
            // The age check highlights five fields: total age, microscope age, layer, species and
            // age measure.
            Add(InstanceValidation.Correctable("BR3180", ErrorType.Prevent, new[] { treeDetailVmMetadata.TotalAge, treeDetailVmMetadata.MicroscopeAge, treeDetailVmMetadata.Layer, treeDetailVmMetadata.Species, treeDetailVmMetadata.AgeMeasure }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details", Injector.Resolve<GroundCallLayerHasAgeOnATree>()));
            // The height check highlights total height together with layer and species.
            Add(InstanceValidation.Correctable("BR3181", ErrorType.Prevent, new[] { treeDetailVmMetadata.TotalHeight, treeDetailVmMetadata.Layer, treeDetailVmMetadata.Species }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details", Injector.Resolve<GroundCallLayerHasHeightOnATree>()));
            // This rule and the next highlight only the Layer field.
            Add(InstanceValidation.Correctable("BR3085", ErrorType.Prevent, treeDetailVmMetadata.Layer, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details", Injector.Resolve<GroundCallMustHave1OrDLayerTree>()));
            Add(InstanceValidation.Correctable("BR3001", ErrorType.Prevent, treeDetailVmMetadata.Layer, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details", Injector.Resolve<ATreeIsMeasuredInSequentialLayers>()));
        }
        #endregion
    }
}
