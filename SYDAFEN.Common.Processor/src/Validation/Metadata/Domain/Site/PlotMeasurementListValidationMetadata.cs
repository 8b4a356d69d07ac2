/*
 * Registers four instance-level warnings that look across the tree-detail rows of a plot
 * measurement collection, and applies them only to ground-call visits. Each rule is reported in
 * the Tree Details section of the Tree Details List view. Each rule is bound to one or more
 * tree-detail fields, while the checking logic itself is in the resolved rule type.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <typeparamref name="IdSelfTrackingCollection{T}"/>where T is <see cref="PlotMeasurement"/>
    /// </summary>
    public class PlotMeasurementListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// initializes a new instance of the <see cref="PlotMeasurementListValidationMetadata"/>
        /// </summary>
        public PlotMeasurementListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<PlotMeasurement>))
        {
            // The field descriptors come from view-model metadata rather than domain metadata, so
            // the fields named here are the tree detail view's fields.
            var treeDetail = new TreeDetailVmMetadata();

            // Lists the five tree-detail fields this rule involves, passed together as one array
            // alongside a single rule type.
            Add(InstanceValidation
                .Correctable("BR3180",
                    ErrorType.Warning,
                    new[]
                    {
                        treeDetail.TotalAge,
                        treeDetail.MicroscopeAge,
                        treeDetail.Layer,
                        treeDetail.Species,
                        treeDetail.AgeMeasure
                    },
                    SiteVisitFilter.GroundCall,
                    "Tree Details List",
                    "Tree Details",
                    Injector.Resolve<GroundCallLayerHasAgeOnATree>()));
          //  Alert
            Add(InstanceValidation
                .Correctable("BR3181",
                    ErrorType.Warning,
                    new[]
                    {
                        treeDetail.TotalHeight,
                        treeDetail.Layer,
                        treeDetail.Species
                    },
                    SiteVisitFilter.GroundCall,
                    "Tree Details List",
                    "Tree Details",
                    Injector.Resolve<GroundCallLayerHasHeightOnATree>()));

            //Required
            Add(InstanceValidation
                .Correctable("BR3085",
                    ErrorType.Warning,
                    treeDetail.Layer,
                    SiteVisitFilter.GroundCall,
                    "Tree Details List",
                    "Tree Details",
                    Injector.Resolve<GroundCallMustHave1OrDLayerTree>()));
           
            // Like the previous rule, it binds only the layer field; the sequential-layer logic
            // lives in the resolved ATreeIsMeasuredInSequentialLayers.
            Add(InstanceValidation
                .Correctable("BR3001",
                    ErrorType.Warning,
                    treeDetail.Layer,
                    SiteVisitFilter.GroundCall,
                    "Tree Details List",
                    "Tree Details",
                    Injector.Resolve<ATreeIsMeasuredInSequentialLayers>()));

        }
    }
}
