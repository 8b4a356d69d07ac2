/*
 * Registers one converter that fills a site navigation view model from a query model, copying each
 * value by name. The groups are integrated plot center location and GPS offsets, reference point,
 * site navigation location, tie point, and previous plot center location. All copies run between
 * TrackingOff and TrackingOn, and IsNew is set to false.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.Query.Site 
{
    // ReSharper disable once UnusedMember.Global
    internal class SiteNavigationVmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Built fresh on each get. The only key is the query model type to the view model
                // type, matched through MapKeyComparer.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
                mappings.Add(new MapKey(typeof(SiteNavigationVmQm), typeof(SiteNavigationVm)), QueryToViewModel);
                return mappings;
            }
        }

        // ReSharper disable MaximumMethodLength
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            // Both casts throw InvalidCastException for other types before any view model property
            // or tracking state is touched.
            var localQueryModel = (SiteNavigationVmQm)queryModel;

            var localViewModel = (SiteNavigationVm)viewModel;
            // Every assignment below runs with tracking off. There is no try/finally, so an
            // exception between here and TrackingOn leaves tracking off on this view model.
            localViewModel.TrackingOff();

            // Set before the values, so it is false even if a later copy throws.
            localViewModel.IsNew = false;

            // Values are copied one to one with no conversion, except the two tag numbers below,
            // so each pair of properties must have assignable types.
            localViewModel.Id = localQueryModel.Id;
            localViewModel.Comments = localQueryModel.Comments;
            localViewModel.IntegratedPlotCenterLocationCoordinateSource = localQueryModel.IntegratedPlotCenterLocationCoordinateSource;
            localViewModel.IntegratedPlotCenterLocationElevation = localQueryModel.IntegratedPlotCenterLocationElevation;
            localViewModel.IntegratedPlotCenterLocationId = localQueryModel.IntegratedPlotCenterLocationId;
            localViewModel.IntegratedPlotCenterLocationMagneticDeclination = localQueryModel.IntegratedPlotCenterLocationMagneticDeclination;
            localViewModel.IntegratedPlotCenterLocationUtmEasting = localQueryModel.IntegratedPlotCenterLocationUtmEasting;
            localViewModel.IntegratedPlotCenterLocationUtmNorthing = localQueryModel.IntegratedPlotCenterLocationUtmNorthing;
            localViewModel.IntegratedPlotCenterLocationUtmZone = localQueryModel.IntegratedPlotCenterLocationUtmZone;
            localViewModel.AccessPointToIpcAzimuth = localQueryModel.AccessPointToIpcAzimuth;
            localViewModel.AccessPointToIpcDistance = localQueryModel.AccessPointToIpcDistance;
            localViewModel.IntegratedPlotCenterGpsAzimuthOffset = localQueryModel.IntegratedPlotCenterGpsAzimuthOffset;
            localViewModel.IntegratedPlotCenterGpsDistanceOffset = localQueryModel.IntegratedPlotCenterGpsDistanceOffset;
            localViewModel.IntegratedPlotCenterGpsProcessedFileName = localQueryModel.IntegratedPlotCenterGpsProcessedFileName;
            localViewModel.IntegratedPlotCenterId = localQueryModel.IntegratedPlotCenterId;
            localViewModel.IntegratedPlotCenterLocationCalculatedMagneticDeclination = localQueryModel.IntegratedPlotCenterLocationCalculatedMagneticDeclination;
            // The calculated declination and its date are copied as they are; nothing here derives
            // them from the location.
            localViewModel.IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate = localQueryModel.IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate;

            localViewModel.ReferencePointFeatureToReferencePinAzimuth = localQueryModel.ReferencePointFeatureToReferencePinAzimuth;
            localViewModel.ReferencePointFeatureToReferencePinDistance = localQueryModel.ReferencePointFeatureToReferencePinDistance;
            localViewModel.ReferencePointId = localQueryModel.ReferencePointId;
            localViewModel.ReferencePointReferenceFeatureId = localQueryModel.ReferencePointReferenceFeatureId;
            // The only conversion here: a null tag number becomes 0, so null gives 0 and 57 stays
            // 57. The view model then cannot tell a missing tag from tag 0.
            localViewModel.ReferencePointReferenceFeatureReferenceTagNumber = localQueryModel.ReferencePointReferenceFeatureReferenceTagNumber ?? 0;
            localViewModel.ReferencePointReferenceFeatureReferenceTreeDiameter = localQueryModel.ReferencePointReferenceFeatureReferenceTreeDiameter;
            localViewModel.ReferencePointReferenceFeatureTreeSpecies = localQueryModel.ReferencePointReferenceFeatureTreeSpecies;
            localViewModel.ReferencePointToIpcAzimuth = localQueryModel.ReferencePointToIpcAzimuth;
            localViewModel.ReferencePointToIpcDistance = localQueryModel.ReferencePointToIpcDistance;
            // The site navigation location and tie point groups are copied as they are, so any
            // null passes through unchanged.
            localViewModel.SiteNavigationLocationElevation = localQueryModel.SiteNavigationLocationElevation;
            localViewModel.SiteNavigationLocationId = localQueryModel.SiteNavigationLocationId;
            localViewModel.SiteNavigationLocationUtmEasting = localQueryModel.SiteNavigationLocationUtmEasting;
            localViewModel.SiteNavigationLocationUtmNorthing = localQueryModel.SiteNavigationLocationUtmNorthing;
            localViewModel.SiteNavigationLocationUtmZone = localQueryModel.SiteNavigationLocationUtmZone;
            // SiteVisitId is copied along with the location values, so the view model carries the
            // visit's id.
            localViewModel.SiteVisitId = localQueryModel.SiteVisitId;
            localViewModel.TiePointFeatureToTiePointAzimuth = localQueryModel.TiePointFeatureToTiePointAzimuth;
            localViewModel.TiePointFeatureToTiePointDistance = localQueryModel.TiePointFeatureToTiePointDistance;
            localViewModel.TiePointGpsAzimuthOffset = localQueryModel.TiePointGpsAzimuthOffset;
            localViewModel.TiePointGpsDistanceOffset = localQueryModel.TiePointGpsDistanceOffset;
            localViewModel.TiePointId = localQueryModel.TiePointId;
            localViewModel.TiePointToIpcAzimuth = localQueryModel.TiePointToIpcAzimuth;
            localViewModel.TiePointToIpcDistance = localQueryModel.TiePointToIpcDistance;
            localViewModel.TiePointLocationCoordinateSource = localQueryModel.TiePointLocationCoordinateSource;
            localViewModel.TiePointLocationElevation = localQueryModel.TiePointLocationElevation;
            localViewModel.TiePointLocationId = localQueryModel.TiePointLocationId;
            localViewModel.TiePointLocationUtmEasting = localQueryModel.TiePointLocationUtmEasting;
            localViewModel.TiePointLocationUtmNorthing = localQueryModel.TiePointLocationUtmNorthing;
            localViewModel.TiePointLocationUtmZone = localQueryModel.TiePointLocationUtmZone;
            localViewModel.TiePointReferenceFeatureId = localQueryModel.TiePointReferenceFeatureId;
            // Same rule as the reference point tag: null becomes 0.
            localViewModel.TiePointReferenceFeatureReferenceTagNumber = localQueryModel.TiePointReferenceFeatureReferenceTagNumber ?? 0;
            localViewModel.TiePointReferenceFeatureReferenceTreeDiameter = localQueryModel.TiePointReferenceFeatureReferenceTreeDiameter;
            localViewModel.TiePointReferenceFeatureTreeSpecies = localQueryModel.TiePointReferenceFeatureTreeSpecies;
            // The previous plot center location is copied last, and unlike the other location
            // groups it has no id field.
            localViewModel.PreviousIpcLocationUtmZone = localQueryModel.PreviousIpcLocationUtmZone;
            localViewModel.PreviousIpcLocationUtmEasting = localQueryModel.PreviousIpcLocationUtmEasting;
            localViewModel.PreviousIpcLocationUtmNorthing = localQueryModel.PreviousIpcLocationUtmNorthing;
            localViewModel.PreviousIpcLocationElevation = localQueryModel.PreviousIpcLocationElevation;

            // Tracking resumes only here, after IsNew and every value are in place.
            localViewModel.TrackingOn();
        }
        // ReSharper restore MaximumMethodLength
    }
}
