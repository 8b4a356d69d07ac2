/*
 * Copies a site navigation query result into its view model. Mappings publishes one entry that
 * pairs the SiteNavigationVmQm source type with the SiteNavigationVm target type and points at
 * QueryToViewModel. That method casts both arguments, calls TrackingOff on the target, clears
 * IsNew, and copies the fields for the integrated plot center, access point, reference point, site
 * navigation location, tie point and previous IPC location. It calls TrackingOn last. Only the two
 * reference tag numbers are transformed on the way; every other field is assigned as it is.
 */
using System.Collections.Generic;

using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
	internal class SiteNavigationVmMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary is built on every read, so a caller that changes the result does not
        /// affect later reads; MapKeyComparer decides when two MapKey values count as the same key.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
					{ new MapKey(typeof(SiteNavigationVmQm), typeof(SiteNavigationVm)), QueryToViewModel }
                };
            }
        }

        /// <summary>
        /// Fills an existing target in place and returns nothing. A wrong argument type throws
        /// InvalidCastException before TrackingOff runs; a null query model passes the cast and
        /// then throws NullReferenceException at the first property read, after TrackingOff, so
        /// TrackingOn is never reached.
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var queryModelObject = (SiteNavigationVmQm)queryModel;
            var viewModelObject = (SiteNavigationVm)viewModel;

            // Every assignment below belongs between this call and the closing TrackingOn; a new
            // field should be added inside that bracket.
            viewModelObject.TrackingOff();
            // Cleared because the target is populated from a query result rather than created new.
            viewModelObject.IsNew = false;
            viewModelObject.Id = queryModelObject.Id;
            viewModelObject.Comments = queryModelObject.Comments;
            viewModelObject.IntegratedPlotCenterLocationCoordinateSource = queryModelObject.IntegratedPlotCenterLocationCoordinateSource;
            viewModelObject.IntegratedPlotCenterLocationElevation = queryModelObject.IntegratedPlotCenterLocationElevation;
            viewModelObject.IntegratedPlotCenterLocationId = queryModelObject.IntegratedPlotCenterLocationId;
            viewModelObject.IntegratedPlotCenterLocationMagneticDeclination = queryModelObject.IntegratedPlotCenterLocationMagneticDeclination;
            viewModelObject.IntegratedPlotCenterLocationUtmEasting = queryModelObject.IntegratedPlotCenterLocationUtmEasting;
            viewModelObject.IntegratedPlotCenterLocationUtmNorthing = queryModelObject.IntegratedPlotCenterLocationUtmNorthing;
            viewModelObject.IntegratedPlotCenterLocationUtmZone = queryModelObject.IntegratedPlotCenterLocationUtmZone;
            viewModelObject.AccessPointToIpcAzimuth = queryModelObject.AccessPointToIpcAzimuth;
            viewModelObject.AccessPointToIpcDistance = queryModelObject.AccessPointToIpcDistance;
            viewModelObject.IntegratedPlotCenterGpsAzimuthOffset = queryModelObject.IntegratedPlotCenterGpsAzimuthOffset;
            viewModelObject.IntegratedPlotCenterGpsDistanceOffset = queryModelObject.IntegratedPlotCenterGpsDistanceOffset;
            viewModelObject.IntegratedPlotCenterGpsProcessedFileName = queryModelObject.IntegratedPlotCenterGpsProcessedFileName;
            viewModelObject.IntegratedPlotCenterId = queryModelObject.IntegratedPlotCenterId;
            // The calculated declination and its date are kept apart from the recorded declination
            // copied above, so the view model holds both.
            viewModelObject.IntegratedPlotCenterLocationCalculatedMagneticDeclination = queryModelObject.IntegratedPlotCenterLocationCalculatedMagneticDeclination;
            viewModelObject.IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate = queryModelObject.IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate;
            viewModelObject.ReferencePointFeatureToReferencePinAzimuth = queryModelObject.ReferencePointFeatureToReferencePinAzimuth;
            viewModelObject.ReferencePointFeatureToReferencePinDistance = queryModelObject.ReferencePointFeatureToReferencePinDistance;
            viewModelObject.ReferencePointId = queryModelObject.ReferencePointId;
            viewModelObject.ReferencePointReferenceFeatureId = queryModelObject.ReferencePointReferenceFeatureId;
            // GetValueOrDefault turns a null tag number into its type's default, zero for a
            // numeric type, so an absent tag and a tag of 0 look the same in the view model.
            viewModelObject.ReferencePointReferenceFeatureReferenceTagNumber = queryModelObject.ReferencePointReferenceFeatureReferenceTagNumber.GetValueOrDefault();
            viewModelObject.ReferencePointReferenceFeatureReferenceTreeDiameter = queryModelObject.ReferencePointReferenceFeatureReferenceTreeDiameter;
            viewModelObject.ReferencePointReferenceFeatureTreeSpecies = queryModelObject.ReferencePointReferenceFeatureTreeSpecies;
            viewModelObject.ReferencePointToIpcAzimuth = queryModelObject.ReferencePointToIpcAzimuth;
            viewModelObject.ReferencePointToIpcDistance = queryModelObject.ReferencePointToIpcDistance;
            // This location gets elevation, id and UTM zone, easting and northing, but no
            // coordinate source, unlike the plot center and tie point locations.
            viewModelObject.SiteNavigationLocationElevation = queryModelObject.SiteNavigationLocationElevation;
            viewModelObject.SiteNavigationLocationId = queryModelObject.SiteNavigationLocationId;
            viewModelObject.SiteNavigationLocationUtmEasting = queryModelObject.SiteNavigationLocationUtmEasting;
            viewModelObject.SiteNavigationLocationUtmNorthing = queryModelObject.SiteNavigationLocationUtmNorthing;
            viewModelObject.SiteNavigationLocationUtmZone = queryModelObject.SiteNavigationLocationUtmZone;
            viewModelObject.SiteVisitId = queryModelObject.SiteVisitId;
            viewModelObject.TiePointFeatureToTiePointAzimuth = queryModelObject.TiePointFeatureToTiePointAzimuth;
            viewModelObject.TiePointFeatureToTiePointDistance = queryModelObject.TiePointFeatureToTiePointDistance;
            viewModelObject.TiePointGpsAzimuthOffset = queryModelObject.TiePointGpsAzimuthOffset;
            viewModelObject.TiePointGpsDistanceOffset = queryModelObject.TiePointGpsDistanceOffset;
            viewModelObject.TiePointId = queryModelObject.TiePointId;
            viewModelObject.TiePointToIpcAzimuth = queryModelObject.TiePointToIpcAzimuth;
            viewModelObject.TiePointToIpcDistance = queryModelObject.TiePointToIpcDistance;
            viewModelObject.TiePointLocationCoordinateSource = queryModelObject.TiePointLocationCoordinateSource;
            viewModelObject.TiePointLocationElevation = queryModelObject.TiePointLocationElevation;
            viewModelObject.TiePointLocationId = queryModelObject.TiePointLocationId;
            viewModelObject.TiePointLocationUtmEasting = queryModelObject.TiePointLocationUtmEasting;
            viewModelObject.TiePointLocationUtmNorthing = queryModelObject.TiePointLocationUtmNorthing;
            viewModelObject.TiePointLocationUtmZone = queryModelObject.TiePointLocationUtmZone;
            viewModelObject.TiePointReferenceFeatureId = queryModelObject.TiePointReferenceFeatureId;
            // Same null handling as the reference point tag: null becomes the type's default.
            viewModelObject.TiePointReferenceFeatureReferenceTagNumber = queryModelObject.TiePointReferenceFeatureReferenceTagNumber.GetValueOrDefault();
            viewModelObject.TiePointReferenceFeatureReferenceTreeDiameter = queryModelObject.TiePointReferenceFeatureReferenceTreeDiameter;
            viewModelObject.TiePointReferenceFeatureTreeSpecies = queryModelObject.TiePointReferenceFeatureTreeSpecies;
            // The previous IPC location carries only zone, easting, northing and elevation, with
            // no id, coordinate source or declination.
            viewModelObject.PreviousIpcLocationUtmZone = queryModelObject.PreviousIpcLocationUtmZone;
            viewModelObject.PreviousIpcLocationUtmEasting = queryModelObject.PreviousIpcLocationUtmEasting;
            viewModelObject.PreviousIpcLocationUtmNorthing = queryModelObject.PreviousIpcLocationUtmNorthing;
            viewModelObject.PreviousIpcLocationElevation = queryModelObject.PreviousIpcLocationElevation;
            // Runs after every copy, so the target is complete by the time TrackingOn is called.
            viewModelObject.TrackingOn();
        }
    }
}
