/*
 * Converts a sample site visit between the domain model and the data-transfer object, in both
 * directions, through the two converters registered by type pair in Mappings. DataTransferToDomain
 * copies the scalar fields and maps the nested collections through Mapper. It then merges the
 * separately shipped plot and tree detail records into the mapped measurements by joining on plot
 * and tree ids, and sets each tree's layer code by looking up its layer guid. DomainToDataTransfer
 * runs the reverse path: it keeps one plot detail per plot guid and clears geometry fields on
 * plots of "NOC" measurements. It fills in today's date when no start date exists, writing it back
 * onto the source, and drops non-exportable trees from measurements, tree details and validation
 * results. Last, it turns layer codes back into guids. Both methods post-process collections that
 * Mapper must already have built earlier in the same method, so their step order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Utility.Tracking;
using SiteVisitDomain = SYDAFEN.Common.Domain.Data.SiteVisit;
using SiteNavigationDomain = SYDAFEN.Common.Domain.Data.SiteNavigation;
using CalibrationCallDomain = SYDAFEN.Common.Domain.Data.CalibrationCall;
using OcularLayerDomain = SYDAFEN.Common.Domain.Data.OcularLayer;
using PlotMeasurementDomain = SYDAFEN.Common.Domain.Data.PlotMeasurement;
using TreeMeasurementDomain = SYDAFEN.Common.Domain.Data.TreeMeasurement;
using PolygonBoundaryDomain = SYDAFEN.Common.Domain.Data.PolygonBoundary;
using TransectDomain = SYDAFEN.Common.Domain.Data.Transect;
using ValidationResultDomain = SYDAFEN.Common.Domain.Data.ValidationResult;
using CrewMemberResponsibilityDomain = SYDAFEN.Common.Domain.Data.CrewMemberResponsibility;

using SiteVisitDTO = SYDAFEN.BaseStation.DataTransfer.Object.SampleSiteVisit;
using LayerDTO = SYDAFEN.BaseStation.DataTransfer.Object.Layer;
using TreeMeasurementDTO = SYDAFEN.BaseStation.DataTransfer.Object.TreeMeasurement;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SampleSiteVisitMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary is built on every read, keyed by the (source type, target type) pair
        /// and compared with MapKeyComparer, so each direction resolves to its own converter.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof(SiteVisitDomain), typeof(SiteVisitDTO)), DomainToDataTransfer},
                    {new MapKey(typeof(SiteVisitDTO), typeof(SiteVisitDomain)), DataTransferToDomain}
                };
            }
        }

        /// <summary>
        /// Both arguments are cast directly, so passing any other types throws
        /// InvalidCastException. Ids are copied first and collections are mapped before the detail
        /// merges that depend on them.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var data = (SiteVisitDTO)dataTransfer;
            var target = (SiteVisitDomain)domain;

            // Set before anything else, because the polygon boundaries and tree measurements below
            // copy target.Id as their parent site visit id.
            target.Id = data.SampleSiteVisitGuid;

            target.AirPhotoFlightNumber = data.AirPhotoFlightNumber;
            target.AirPhotoNumber = data.AirPhotoNumber;
            target.BatchNumber = data.BatchNumber;
            target.CalibrationCall = Mapper.Map<CalibrationCallDomain>(data.CalibrationCall);
            target.CallGradesAreRequired = data.CallGradesReqdInd;
            target.CenterStakeIsOk = data.CenterStakeOkInd;
            target.CollectionSoftware = data.CollectionSoftware;
            target.CollectionSoftwareVersion = data.CollectionSoftwareVersion;
            target.Comments = data.CommentText;
            target.CrewMemberResponsibilities = Mapper.Map<IIdSelfTrackingCollection<CrewMemberResponsibilityDomain>>(data.GroundSampleCrewActivities);
            target.DistanceToDisturbance = data.DistanceToDisturbance.DoubleDecimal();
            target.EndDate = data.SampleSiteVisitEndDate.ToNullableDate();
            target.GrowingSeasonYear = data.GrowingSeasonYear;
            target.GrowthSeasonEndDate = data.GrowthSeasonEndDate.ToNullableDate();
            target.GrowthSeasonStartDate = data.GrowthSeasonStartDate.ToNullableDate();
            target.GrowthYearFraction = data.GrowthYearFraction.DoubleDecimal();
            target.NotesToCrew = data.NotesToCrew;
            target.PhotosAre70Mm = data.Photo70mmInd;
            target.PhotoGridXCoordinate = data.PhotoGridXCoord;
            target.PhotoGridYCoordinate = data.PhotoGridYCoord;
            target.PlotMeasurements = Mapper.Map<IIdSelfTrackingCollection<PlotMeasurementDomain>>(data.SampleMeasurements);
            target.PolygonBoundaries = Mapper.Map<IIdSelfTrackingCollection<PolygonBoundaryDomain>>(data.PolygonBoundaries);
            target.PolygonBoundaries.ForEach(pb => pb.SiteVisitId = target.Id);

            // Inner join on PlotId against PlotGuid, materialised with ToList: a plot measurement
            // with no matching detail gets nothing merged, and one matching two details has both
            // mapped into it in turn.
            var plotDetails = target.PlotMeasurements.Join(data.PlotDetails, pm => pm.PlotId, pd => pd.PlotGuid, (pm, pd) => new { PlotMeasurement = pm, PlotDetailDTO = pd }).ToList();

            plotDetails.ForEach(pdm => Mapper.Map(pdm.PlotDetailDTO, pdm.PlotMeasurement));

            // Every tree under every plot measurement gets this visit's id, before the tree
            // details are merged into the same objects.
            target.PlotMeasurements.SelectMany(pm => pm.TreeMeasurements).ForEach(tm => tm.SiteVisitId = target.Id);
            // Inner join of tree measurements to tree details on TreeId/TreeGuid; the query is
            // lazy and only runs when the next line enumerates it.
            var parentTreeDetails = target.PlotMeasurements.SelectMany(pm => pm.TreeMeasurements).Join(data.TreeDetails, tm => tm.TreeId, td => td.TreeGuid, (tm, td) => new { TreeMeasurement = tm, TreeDetailDTO = td });
            parentTreeDetails.ForEach(pdm => Mapper.Map(pdm.TreeDetailDTO, pdm.TreeMeasurement));
            target.PolygonNumber = data.PolygonNumber;
            target.SampleBreakPoint = data.SampleBreakPoint.DoubleDecimal();
            target.SampleBreakPointType = data.SampleBreakPointType;
            // Flattens the code list to one comma-separated string, e.g. ["A","B"] becomes "A,B"
            // and an empty list becomes ""; DomainToDataTransfer splits it back.
            target.SiteAccessCodes = string.Join(",", data.SiteAccessCodes);
            target.SiteAccessIssueCodes = string.Join(",", data.SiteAccessIssueCodes);
            target.SiteId = data.SampleSiteGuid;
            // Enum.Parse is case-sensitive and throws on a null code or a name SitePurpose does
            // not define.
            target.SitePurpose = (SitePurpose)Enum.Parse(typeof(SitePurpose), data.SampleSitePurposeTypeCode);
            target.StartDate = data.SampleSiteVisitStartDate.ToNullableDate();
            target.Status = data.SampleSiteVisitStatusCode; 
            target.WasSelectivelyLogged = data.SelectivelyLoggedInd;
            target.Purpose = data.SiteEventPurposeCode.ToSiteVisitPurpose();
            target.SiteNavigation = Mapper.Map<SiteNavigationDomain>(data.SiteNavigation);
            target.StandDisturbance = data.StandDisturbanceCode;
            target.StandStructure = data.StandStructureCode;
            target.IsStemMapped = data.StemMappedInd;
            target.StemMapIsRequired = data.StemMapReqdInd;
            target.StumpsAreRequired = data.StumpsReqdInd;
           
            // Nullable flag becomes "Y", "N" or null; DomainToDataTransfer reverses this with
            // IsYes and maps blank back to null.
            target.IsTypicalEcology = data.TypicalEcologyInd.HasValue ? (data.TypicalEcologyInd.Value ? "Y" : "N") : null; 
            target.HasTypicalTrees = data.TypicalTreesInd.HasValue ? (data.TypicalTreesInd.Value ? "Y" : "N") : null; 
            target.CanUseAuxiliaryPlotDeadOrFallen = data.UseAuxDeadFallenInd;
            target.Number = data.VisitNumber;
            target.ValidationRunDate = data.ValidationRunDate.ToNullableLocalTime();
            target.Transects = Mapper.Map<IIdSelfTrackingCollection<TransectDomain>>(data.VriTransects);
            target.ValidationResults = Mapper.Map<IIdSelfTrackingCollection<ValidationResultDomain>>(data.ValidationResults);
            target.ValidationVersion = data.ValidationRulesetVersion;

            // Runs after CalibrationCall and PlotMeasurements are mapped, since it reads both.
            // ToDictionary throws if two ocular layers share an Id.
            if (target.CalibrationCall?.OcularLayers != null)
            {
                var layers = target.CalibrationCall.OcularLayers.ToDictionary(l => l.Id, l => l.Code);
                var domTms = target.PlotMeasurements.SelectMany(pm => pm.TreeMeasurements);
                data.SampleMeasurements.SelectMany(sm => sm.TreeMeasurements).ForEach(dto =>
                {
                    if (dto.LayerGuid.HasValue)
                    {
                        // Single throws unless exactly one domain tree has this measurement guid,
                        // and the indexer throws KeyNotFoundException if the layer guid is not
                        // among the ocular layers.
                        domTms.Single(d => d.TreeMeasurementId == dto.TreeMeasurementGuid).Layer = layers[dto.LayerGuid.Value];
                    }
                });
            }
        }

        /// <summary>
        /// A tree is exported if IsOutOfPlot.IsFalse() holds, or its anomaly is "D" or "Z", or it
        /// carries any of the species, other, extra or veteran roles. Only out-of-plot trees with
        /// none of these are skipped below.
        /// </summary>
        private bool TreeIsExportable(TreeMeasurementDomain tm)
        {
            return tm.IsOutOfPlot.IsFalse() || tm.MeasurementAnomaly == "D" || tm.MeasurementAnomaly == "Z" || tm.IsLeadingSpeciesTree || tm.IsSecondSpeciesTree || tm.IsOtherTree || tm.IsExtraTree || tm.IsVeteran;
        }

        /// <summary>
        /// Same casting rule as DataTransferToDomain. This method also writes to the source when
        /// StartDate is empty, so callers see that change on their domain object.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var source = (SiteVisitDomain)domain;
            var target = (SiteVisitDTO)dataTransfer;

            target.SampleSiteVisitGuid = source.Id;

            target.AirPhotoFlightNumber = source.AirPhotoFlightNumber;
            target.AirPhotoNumber = source.AirPhotoNumber;
            target.BatchNumber = source.BatchNumber;
            target.CalibrationCall = Mapper.Map<CalibrationCall>(source.CalibrationCall);
            target.CallGradesReqdInd = source.CallGradesAreRequired;
            target.CenterStakeOkInd = source.CenterStakeIsOk;
            target.CollectionSoftware = source.CollectionSoftware;
            target.CollectionSoftwareVersion = source.CollectionSoftwareVersion;
            target.CommentText = source.Comments;
            target.DistanceToDisturbance = source.DistanceToDisturbance.DoubleDecimal();
            target.GroundSampleCrewActivities = Mapper.Map<ICollection<GroundSampleCrewActvty>>(source.CrewMemberResponsibilities);
            target.GrowingSeasonYear = source.GrowingSeasonYear;
            target.GrowthSeasonEndDate = source.GrowthSeasonEndDate.ToNullableDate();
            target.GrowthSeasonStartDate = source.GrowthSeasonStartDate.ToNullableDate();
            target.GrowthYearFraction = source.GrowthYearFraction.DoubleDecimal();
            target.NotesToCrew = source.NotesToCrew;
            target.Photo70mmInd = source.PhotosAre70Mm;
            target.PhotoGridXCoord = source.PhotoGridXCoordinate;
            target.PhotoGridYCoord = source.PhotoGridYCoordinate;
            var pms = source.PlotMeasurements;
            
            // Only measurements with a PlotId produce plot details, and GroupBy keeps the first
            // detail per PlotGuid. For example, three measurements where two share plot P yield
            // two details, so later edits to P's detail affect both of those measurements.
            target.PlotDetails = Mapper.Map<ICollection<PlotDetail>>(pms.Where(pm => pm.PlotId.HasValue).ToList())
                .GroupBy(pm => pm.PlotGuid).Select(group => group.First()).ToList();
            target.PolygonBoundaries = Mapper.Map<ICollection<PolygonBoundary>>(source.PolygonBoundaries);
            target.PolygonBoundaries.ForEach(pb => { pb.SampleSiteVisitGuid = source.Id; });
            target.PolygonNumber = source.PolygonNumber;
            target.SampleBreakPoint = source.SampleBreakPoint.DoubleDecimal();
            target.SampleBreakPointType = source.SampleBreakPointType;
            // All plot measurements are mapped here, including those without a PlotId that
            // produced no plot detail.
            target.SampleMeasurements = Mapper.Map<ICollection<SampleMeasurement>>(pms);
            try
            {
                // For each "NOC" measurement with a plot, the shared plot detail has its boundary,
                // aspect, slope, partial-plot and stem-map fields cleared. First throws
                // InvalidOperationException if no detail carries that guid, and the catch rethrows
                // it unchanged.
                target.SampleMeasurements.Where(sm => sm.MeasurementStatusCode == "NOC" && sm.PlotGuid.HasValue).ForEach(sm =>
                {
                    var plot = target.PlotDetails.First(p => p.PlotGuid == sm.PlotGuid);
                    plot.AzimuthBoundarySplit = null;
                    plot.PlotAspect = plot.PlotSlope = null;
                    plot.PartialPlotReasonCode = null;
                    plot.StemMapBrgToPltCenter = null;
                    plot.StemMapOffDistance = null;
                    // An empty segment code defaults to "FULL"; an existing code is kept.
                    if (plot.PlotSegmentCode.IsNullOrEmpty()) plot.PlotSegmentCode = "FULL"; 
                });
            }
            catch (Exception)
            {
                throw;
            }
            target.SampleSiteGuid = source.SiteId;
            
            target.SampleSitePurposeTypeCode = source.SitePurpose.ToString();
            target.SampleSiteVisitEndDate = source.EndDate.ToNullableDate();
            // The DTO end date was already copied above, so this default changes only the domain
            // object's EndDate, while the DTO start date picks up today's value.
            if (!source.StartDate.HasValue)
            {
                source.StartDate = DateTime.Today;
                source.EndDate = source.StartDate;
            }
            target.SampleSiteVisitStartDate = source.StartDate.ToNullableDate();
            target.SampleSiteVisitStatusCode = source.Status;
            target.SelectivelyLoggedInd = source.WasSelectivelyLogged;
            // Empty entries are dropped, e.g. "A,,B" gives ["A","B"] and "" gives an empty list;
            // Split is called on the value directly, so a null code string throws.
            target.SiteAccessCodes = source.SiteAccessCodes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            target.SiteAccessIssueCodes = source.SiteAccessIssueCodes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            target.SiteEventPurposeCode = source.Purpose.ToHostCode();
            target.SiteNavigation = Mapper.Map<SiteNavigation>(source.SiteNavigation);
            target.StandDisturbanceCode = source.StandDisturbance.EmptyAsNull();
            target.StandStructureCode = source.StandStructure.EmptyAsNull();
            target.StemMappedInd = source.IsStemMapped;
            target.StemMapReqdInd = source.StemMapIsRequired;
            target.StumpsReqdInd = source.StumpsAreRequired; 
            // Blank or DOES_NOT_APPLY maps to null; any other value maps to the result of IsYes.
            target.TypicalEcologyInd = source.IsTypicalEcology.IsNullOrWhiteSpace() || source.IsTypicalEcology == StringConstants.DOES_NOT_APPLY ? (bool?)null : source.IsTypicalEcology.IsYes();
            target.TypicalTreesInd = source.HasTypicalTrees.IsNullOrWhiteSpace() || source.HasTypicalTrees == StringConstants.DOES_NOT_APPLY ? (bool?)null : source.HasTypicalTrees.IsYes();
            target.UseAuxDeadFallenInd = source.CanUseAuxiliaryPlotDeadOrFallen;
            target.VisitNumber = source.Number;
            target.ValidationRunDate = source.ValidationRunDate.ToNullableUniversalTime();
            target.ValidationResults = Mapper.Map<ICollection<ValidationResult>>(source.ValidationResults);
            // A deferred query over the source trees: it is re-run each time it is enumerated, in
            // the removal loop and in both Contains calls below.
            var skipTreeIds = pms.SelectMany(pm => pm.TreeMeasurements).Where(tm => !TreeIsExportable(tm)).Select(tm => tm.TreeId);
            target.SampleMeasurements.ForEach(sm =>
            {
                if (sm.TreeMeasurements != null && sm.TreeMeasurements.Any())
                {
                    // For each skipped id, only the first matching tree in the measurement is
                    // removed.
                    foreach (var id in skipTreeIds)
                    {
                        var smTreeToRemove = sm.TreeMeasurements.FirstOrDefault(smt => smt.TreeGuid == id);
                        if (smTreeToRemove != null) sm.TreeMeasurements.Remove(smTreeToRemove);
                    }
                }
            });
            // Tree details are built only for trees that have a TreeDetailId and are not skipped;
            // Distinct drops repeats under the tree type's equality.
            target.TreeDetails = Mapper.Map<ICollection<TreeDetail>>(pms.SelectMany(pm => pm.TreeMeasurements)
                .Where(tm => tm.TreeDetailId.HasValue && !skipTreeIds.Contains(tm.TreeId)).Distinct().ToList());
            // This join is run only for its side effect: it copies each matching tree's species
            // onto the detail, and ToList forces it to run. If several trees share a TreeId, the
            // last one joined sets the species.
            target.TreeDetails.Join(pms.SelectMany(pm => pm.TreeMeasurements), td => td.TreeGuid, tm => tm.TreeId, (td, tm) => td.TreeSpeciesCode = tm.Species).ToList();
            var outTrees = pms.SelectMany(pm => pm.TreeMeasurements).Where(tm => skipTreeIds.Contains(tm.TreeId));
            // Validation results whose ErrorItemId is the Id of a skipped tree are removed. The
            // matches are copied with ToList first, so the collection is not changed while it is
            // being enumerated.
            target.ValidationResults.Where(vr => outTrees.Any(ot => ot.Id == vr.ErrorItemId)).ToList().ForEach(vr => target.ValidationResults.Remove(vr));
            target.ValidationRulesetVersion = source.ValidationVersion;
            target.VriTransects = Mapper.Map<ICollection<VriTransect>>(source.Transects);
            if (target.CalibrationCall?.Layers != null)
            {
                // Layers without a code are left out, since a dictionary key cannot be null;
                // duplicate codes make ToDictionary throw.
                var layers = target.CalibrationCall.Layers.Where(l => l.LayerCode != null).ToDictionary(l => l.LayerCode, l => l.LayerGuid);
                var domTms = source.PlotMeasurements.SelectMany(pm => pm.TreeMeasurements);
                target.SampleMeasurements.Where(sm => sm.TreeMeasurements != null).SelectMany(sm => sm.TreeMeasurements).ForEach(dto =>
                {
                    // Only trees still left in the measurements after removal are visited; Single
                    // throws unless exactly one source tree has this measurement guid.
                    var dom = domTms.Single(d => d.TreeMeasurementId == dto.TreeMeasurementGuid);
                    if (dom.Layer != null && layers.ContainsKey(dom.Layer))
                    {
                        dto.LayerGuid = layers[dom.Layer];
                    }
                });
            }
        }
    }
}
