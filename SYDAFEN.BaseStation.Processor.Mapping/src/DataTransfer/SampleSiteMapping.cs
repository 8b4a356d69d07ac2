/*
 * Converts between the domain Site and the transfer SampleSite in both directions, one converter
 * method per direction, each registered in Mappings. Each converter copies scalar fields, hands
 * nested collections such as access notes, plots, visits and location to Mapper, then stamps the
 * parent key on every child. The two sides encode ground-call plots differently. The transfer side
 * marks them with plot category codes GCC or GCM, while the domain side uses a single GC category
 * and records C or M on each plot measurement's GroundCallMeasure. Inbound, plot and tree data are
 * also copied onto their measurements after mapping.
 */
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SampleSiteMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary is built on every get, keyed by the source and destination type pair
        /// through MapKeyComparer; each converter fills an existing destination object rather than
        /// returning one.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(Site), typeof(SampleSite)), DomainToDataTransfer },
                    { new MapKey(typeof(SampleSite), typeof(Site)), DataTransferToDomain }
                };
            }
        }

        /// <summary>
        /// Both casts throw InvalidCastException for other types. The incoming SampleSite is
        /// changed as a side effect, because its GCC and GCM plot codes are rewritten to GC.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            SampleSite sampleSite = (SampleSite)dataTransfer;
            Site site = (Site)domain;

            #region Site Properties

            // A null AccessNotes leaves whatever collection the site already holds; Plots and
            // SampleSiteVisits below are mapped without this check.
            if (sampleSite.AccessNotes != null)
            {
                site.AccessNotes = Mapper.Map<SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.AccessNote>>(sampleSite.AccessNotes);
                // Each child gets the site.Id the site holds at this moment, which this method
                // never assigns.
                site.AccessNotes.ForEach(an => an.SiteId = site.Id);
            }

            site.AuxiliaryPlotSpacing = sampleSite.AuxiliaryPlotSpacing;

            site.BgcZone = sampleSite.BecZoneCode;
            site.BgcPhase = sampleSite.BgcPhase;
            site.BgcSubzone = sampleSite.BgcSubzone;
            site.BgcVariant = sampleSite.BgcVariant;

            site.SiteComments = sampleSite.CommentText;

            site.Elevation = sampleSite.Elevation;
            site.EstablishmentYear = sampleSite.EstablishmentYear;
            site.ExpectedRemeasurementDate = sampleSite.ExpectedRemeasurementDate.ToNullableDate();
            site.MeasurementInterval = sampleSite.MeasurementInterval;
            // Whatever the source says, the status is reset to the first VISIT_STATUS entry.
            site.MeasurementStatus = DomainConstants.VISIT_STATUS[0];
            site.OrganizationalUnitNumber = sampleSite.OrgUnitNo;

            // ToList captures the GCC and GCM plots before they are rewritten; a deferred query
            // would run after the rewrite and find nothing, and the ground-call section below
            // needs these lists to restore C and M.
            List<SYDAFEN.BaseStation.DataTransfer.Object.Plot> gccPlots = sampleSite.Plots.Where(plot => plot.PlotCategoryCode == "GCC").ToList();
            List<SYDAFEN.BaseStation.DataTransfer.Object.Plot> gcmPlots = sampleSite.Plots.Where(plot => plot.PlotCategoryCode == "GCM").ToList();
            // The rewrite happens on the transfer plots before Mapper runs, so the domain plots
            // come out in the GC category.
            gccPlots.Concat(gcmPlots).ForEach(plot =>
            {
                plot.PlotCategoryCode = "GC";
            });

            site.Plots = Mapper.Map<SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.Plot>>(sampleSite.Plots);
            site.Plots.ForEach(plot => plot.SiteId = site.Id);

            site.Location = Mapper.Map<Location>(sampleSite.PointLocation);
            site.LocationId = sampleSite.PointLocationGuid;

            // A null code gives a null purpose; any other code must exactly match a PspSitePurpose
            // member name, or Enum.Parse throws ArgumentException.
            site.PspSitePurpose = sampleSite.PspSampleSiteTypeCode == null ? (PspSitePurpose?)null : (PspSitePurpose)Enum.Parse(typeof(PspSitePurpose), sampleSite.PspSampleSiteTypeCode);
            
            site.SampleSelectionMethodology = sampleSite.SampleSelectionMthdlgyCode;
            site.SampleSiteId = sampleSite.SampleSiteGuid;

            site.SiteIdentifier = sampleSite.SiteIdentifier;
            site.PspSiteIdentifier = sampleSite.PspSiteIdentifier;
            site.SiteVisits = Mapper.Map<SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SiteVisit>>(sampleSite.SampleSiteVisits);
            site.SiteVisits.ForEach(siteVisit => siteVisit.SiteId = site.Id);

            site.SiteCondition = sampleSite.SiteConditionCode;
            site.SiteIndex = sampleSite.SiteIndex.DoubleDecimal();
            site.SiteRanking = sampleSite.SiteRanking;
            site.SiteStatus = sampleSite.SiteStatusCode;
            site.IsSuitableForRemeasurement = sampleSite.SuitableForRemeasureInd;
            site.TreeFarmLicenseNumber = sampleSite.TflNumber;
            site.TimberSupplyArea = sampleSite.TimberSupplyAreaCode;
            site.TimberSupplyBlock = sampleSite.TimberSupplyBlockCode;
            site.TimberSupplyAreaSource = sampleSite.TsaSourceCode;

            // Plots
            site.Plots.GroupJoin(site.SiteVisits.SelectMany(sv => sv.PlotMeasurements), plot => plot.Id, pm => pm.PlotId, (plot, pms) =>
            {
                // GroupJoin matches each plot to all plot measurements across every visit whose
                // PlotId equals plot.Id, with an empty group for unmeasured plots. It is lazy, and
                // only the closing ToList makes these side effects run.
                pms.ForEach(pm => Mapper.Map(plot, pm));

                // Only plots in a tree plot category get the measurement type and
                // tree-to-measurement copying.
                if (plot.Category.IsTreePlotCategory())
                {
                    // When no type exists for the category, the measurements keep the type Mapper
                    // gave them.
                    PlotMeasurementType? plotMeasurementType = plot.Category.TreePlotMeasurementType();

                    if (plotMeasurementType.HasValue)
                    {
                        pms.ForEach(pm => pm.MeasurementType = plotMeasurementType.Value);
                    }
                    
                    // This inner join matches each tree to the tree measurements of this plot's
                    // measurements by Id; its ToList forces the copying just as the outer one
                    // does.
                    plot.Trees.GroupJoin(pms.SelectMany(pm => pm.TreeMeasurements), tree => tree.Id, tm => tm.TreeId, (tree, tms) =>
                    {
                        tms.ForEach(tm =>
                        {
                            Mapper.Map(tree, tm);

                            if (plotMeasurementType.HasValue)
                            {
                                // Tree measurements carry the plot's measurement type too, so both
                                // levels agree.
                                tm.PlotMeasurementType = plotMeasurementType.Value;
                            }
                        });

                        return tree;
                    }).ToList();
                }

                return plot;
            }).ToList();
            
            #endregion

            #region Ground Calls Measurements

            // The query is deferred and is re-evaluated over the current visits at each of the
            // three uses below.
            IEnumerable<PlotMeasurement> plotMeasurements = site.SiteVisits.SelectMany(pm => pm.PlotMeasurements);

            // set plot category code for plot measurements which do not have a plot.
            // created to resolve the issue #9070
            plotMeasurements.Where(pm => pm.PlotId == null).ForEach(pm => pm.Category = SYDAFEN.Common.Domain.Enum.PlotCategory.ECO);


            // For example, a measurement whose PlotId equals the PlotGuid of a plot that arrived
            // as GCC gets C, which stands in for the category lost to the GC rewrite.
            plotMeasurements.Join(gccPlots, pm => pm.PlotId, plot => plot.PlotGuid, (pm, Plot) => pm).ForEach(pm => pm.GroundCallMeasure = "C");

            plotMeasurements.Join(gcmPlots, pm => pm.PlotId, plot => plot.PlotGuid, (pm, Plot) => pm).ForEach(pm => pm.GroundCallMeasure = "M");

            #endregion
        }

        /// <summary>
        /// Both casts throw InvalidCastException for other types. The domain site can be changed
        /// here, because its first visit's calibration call identifier may be filled in at the end.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            Site site = (Site)domain;
            SampleSite sampleSite = (SampleSite)dataTransfer;

            #region SampleSite Properties

            sampleSite.AccessNotes = Mapper.Map<ICollection<SYDAFEN.BaseStation.DataTransfer.Object.AccessNote>>(site.AccessNotes);
            // OrderBy is stable, so notes with equal sequence numbers keep their mapped order
            // before any renumbering.
            sampleSite.AccessNotes = sampleSite.AccessNotes.OrderBy(an => an.SequenceNumber).ToList();
            // Any duplicate renumbers every note from 1 in sorted order. For example, 1, 2, 2
            // becomes 1, 2, 3, while 1, 3 has no duplicate and keeps its gap.
            if (sampleSite.AccessNotes.Select(an => an.SequenceNumber).Distinct().Count() != sampleSite.AccessNotes.Count)
            {
                int sequenceNumber = 1;
                sampleSite.AccessNotes.ForEach(an => an.SequenceNumber = sequenceNumber++); // renumber
            }
            sampleSite.AccessNotes.ForEach(an => an.SampleSiteGuid = site.SampleSiteId);

            sampleSite.AuxiliaryPlotSpacing = site.AuxiliaryPlotSpacing;

            sampleSite.BecZoneCode = site.BgcZone.EmptyAsNull();
            sampleSite.BgcPhase = site.BgcPhase;
            sampleSite.BgcSubzone = site.BgcSubzone;
            sampleSite.BgcVariant = site.BgcVariant;

            sampleSite.CommentText = site.SiteComments;

            sampleSite.Elevation = site.Elevation;
            sampleSite.EstablishmentYear = site.EstablishmentYear;
            sampleSite.ExpectedRemeasurementDate = site.ExpectedRemeasurementDate.ToNullableDate();
            sampleSite.MeasurementInterval = site.MeasurementInterval;

            sampleSite.OrgUnitNo = site.OrganizationalUnitNumber;

            sampleSite.Plots = Mapper.Map<ICollection<SYDAFEN.BaseStation.DataTransfer.Object.Plot>>(site.Plots);
            sampleSite.Plots.ForEach(plot => plot.SampleSiteGuid = site.SampleSiteId);

            // Without an easting the location is dropped entirely, and both the location and its
            // guid are cleared.
            if(site.Location != null && site.Location.UtmEasting != null)
            {
                sampleSite.PointLocation = Mapper.Map<PointLocation>(site.Location);
                sampleSite.PointLocationGuid = site.LocationId;
            }
            else
            {
                sampleSite.PointLocation = null;
                sampleSite.PointLocationGuid = null;
            }

            // The enum member name is sent, or null when there is no purpose, which matches the
            // Enum.Parse used inbound.
            sampleSite.PspSampleSiteTypeCode = ((PspSitePurpose?)site.PspSitePurpose)?.ToString();
            
            sampleSite.SampleSelectionMthdlgyCode = site.SampleSelectionMethodology;
            sampleSite.SampleSiteGuid = site.SampleSiteId;

            sampleSite.SiteIdentifier = site.SiteIdentifier;
            sampleSite.PspSiteIdentifier = site.PspSiteIdentifier;
            sampleSite.SampleSiteVisits = Mapper.Map<ICollection<SampleSiteVisit>>(site.SiteVisits);

            var plotMeasurements = site.SiteVisits.SelectMany(ssv => ssv.PlotMeasurements);
            // This reverses the inbound GC merge: any transfer plot matched by a C measurement
            // becomes GCC. It must follow the plot mapping above, since it edits sampleSite.Plots.
            plotMeasurements.Where(pm => pm.GroundCallMeasure == "C").Select(pm => pm.PlotId).Distinct()
                .Join(sampleSite.Plots, plotId => plotId, plot => plot.PlotGuid, (plotId, plot) => plot)
                .ForEach(plot => plot.PlotCategoryCode = "GCC");
            // A plot with both C and M measurements ends as GCM, because this pass runs second.
            plotMeasurements.Where(pm => pm.GroundCallMeasure == "M").Select(pm => pm.PlotId).Distinct()
                .Join(sampleSite.Plots, plotId => plotId, plot => plot.PlotGuid, (plotId, plot) => plot)
                .ForEach(plot => plot.PlotCategoryCode = "GCM");

            sampleSite.SampleSiteVisits.ForEach(visit => visit.SampleSiteGuid = site.SampleSiteId);

            sampleSite.SiteConditionCode = site.SiteCondition.EmptyAsNull();
            sampleSite.SiteIndex = site.SiteIndex.DoubleDecimal();
            sampleSite.SiteRanking = site.SiteRanking;
            sampleSite.SiteStatusCode = site.SiteStatus.EmptyAsNull();
            sampleSite.SuitableForRemeasureInd = site.IsSuitableForRemeasurement;
            sampleSite.TflNumber = site.TreeFarmLicenseNumber;
            sampleSite.TimberSupplyAreaCode = site.TimberSupplyArea;
            sampleSite.TimberSupplyBlockCode = site.TimberSupplyBlock;
            sampleSite.TsaSourceCode = site.TimberSupplyAreaSource;

            // The TM member name is computed once so it can serve as a sample measurement type
            // code.
            string untyped = PlotMeasurementType.TM.ToString();
            // This runs after the GCC and GCM codes are set, so the category test sees the final
            // codes. The trailing ToList forces the lazy GroupJoin to apply its changes.
            sampleSite.Plots.Where(plot => plot.PlotCategoryCode.IsTreeMeasurementCategory()).GroupJoin(sampleSite.SampleSiteVisits.SelectMany(sv => sv.SampleMeasurements), plot => plot.PlotGuid, sampleMeasurement => sampleMeasurement.PlotGuid, (plot, sampleMeasurements) =>
            {
                // Every sample measurement on a tree-measurement plot is retyped to TM except
                // those coded XGV or XGO, which keep their codes.
                sampleMeasurements.Where(sm => sm.SampleMeasurementTypeCode != "XGV" && sm.SampleMeasurementTypeCode != "XGO").ForEach(sampleMeasurement => sampleMeasurement.SampleMeasurementTypeCode = untyped);
                return plot;
            }).ToList();

            // Only the first visit in the collection is considered for the calibration identifier.
            var currentSiteVisit = site.SiteVisits.FirstOrDefault();
            if (currentSiteVisit != null)
            {
                // A ground-call visit with a calibration call but no usable identifier gets the
                // site identifier, on the domain object and on its transfer copy built above.
                if(currentSiteVisit.SitePurpose.IsGroundCall() && currentSiteVisit.CalibrationCall != null && currentSiteVisit.CalibrationCall.CallIdentifier.IsNullOrWhiteSpace())
                {
                    currentSiteVisit.CalibrationCall.CallIdentifier = site.SiteIdentifier.ToString();
                    // First throws InvalidOperationException if no transfer visit has this visit's
                    // Id as its SampleSiteVisitGuid.
                    sampleSite.SampleSiteVisits.First(visit => visit.SampleSiteVisitGuid == currentSiteVisit.Id).CalibrationCall.CallIdentifier = currentSiteVisit.CalibrationCall.CallIdentifier;
                }
            }
            #endregion
        }
    }
}
