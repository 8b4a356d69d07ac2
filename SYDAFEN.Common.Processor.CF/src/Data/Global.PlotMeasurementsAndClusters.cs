/*
 * Caches plot measurements, plot clusters and site visit ids for each visit sequence, filling them
 * from DomainProcessor on first request and answering later requests from the cache.
 * PlotMeasurements is a two-level dictionary keyed by measurement type and then by visit sequence,
 * and every lookup creates any missing level, so reading also grows it. Plot clusters come from
 * GetTreePlotClusters each time PlotClusters is read, and the cluster lookups filter that result
 * by category and plot number. Site visit ids are loaded once, at most three, and mapped to
 * sequences by their position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Data
{
    public partial class Global : IGlobal
    {
        #region Interface support

        /// <summary>
        /// Returns the cached collection for the type and sequence, creating empty levels as
        /// needed, with a null sequence meaning Current. It never asks DomainProcessor and skips
        /// the IsValid check, so the collection stays empty until PlotMeasurement has stored
        /// something in it.
        /// </summary>
        public IEnumerable<PlotMeasurement> PlotMeasurementsNoCreate(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence)
        {
            siteVisitSequence = siteVisitSequence ?? SiteVisitSequence.Current;

            if (!PlotMeasurements.ContainsKey(plotMeasurementType))
            {
                PlotMeasurements.Add(plotMeasurementType, new Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>());
            }
            if (!PlotMeasurements[plotMeasurementType].ContainsKey((SiteVisitSequence)siteVisitSequence))
            {
                PlotMeasurements[plotMeasurementType][(SiteVisitSequence) siteVisitSequence] = new IdSelfTrackingCollection<PlotMeasurement>();
            }
            return PlotMeasurements[plotMeasurementType][(SiteVisitSequence)siteVisitSequence];
        }

        public PlotMeasurement PlotMeasurementNoCreate(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence = null, int? plotNumber = null)
        {
            // Passes createIfMissing as false; a null sequence falls back to Current and a null
            // plot number matches any plot.
            PlotMeasurement result = PlotMeasurement(plotMeasurementType, siteVisitSequence, plotNumber, false);
            return result;
        }

        public bool IsValid(SiteVisitSequence siteVisitSequence)
        {
            // Current always passes, because it is a different key from Oldest. Previous fails
            // only for an establishment visit. Oldest needs a quality assurance purpose that is
            // not also an establishment. For example, Oldest with an ordinary purpose gives false.
            return (siteVisitSequence == SiteVisitSequence.Current || !SiteVisitPurpose.IsEstablishment())
                && (siteVisitSequence != SiteVisitSequence.Oldest || SiteVisitPurpose.IsQualityAssurance());
        }

        public PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence, int? plotNumber, bool createIfMissing)
        {
            PlotMeasurement result = null;
            siteVisitSequence = siteVisitSequence ?? SiteVisitSequence.Current;
            // An invalid sequence returns null without creating cache entries or calling the
            // processor.
            if (IsValid((SiteVisitSequence)siteVisitSequence))
            {
                if (!PlotMeasurements.ContainsKey(plotMeasurementType))
                {
                    PlotMeasurements.Add(plotMeasurementType, new Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>());
                }
                if (!PlotMeasurements[plotMeasurementType].ContainsKey((SiteVisitSequence)siteVisitSequence))
                {
                    PlotMeasurements[plotMeasurementType][(SiteVisitSequence)siteVisitSequence] = new IdSelfTrackingCollection<PlotMeasurement>();
                }

                // With no plot number, the processor is asked only when the collection is empty;
                // with a plot number, only when no cached entry has that number. Otherwise the
                // cached entry is returned; with no plot number, the first one cached.
                if (plotNumber == null ? !PlotMeasurements[plotMeasurementType][(SiteVisitSequence) siteVisitSequence].Any() :PlotMeasurements[plotMeasurementType][(SiteVisitSequence) siteVisitSequence].All(pm => pm.PlotNumber != plotNumber))
                {
                    // Only reached on a cache miss; a null result is not cached, so the next call
                    // asks the processor again.
                    result = DomainProcessor.PlotMeasurement(plotMeasurementType, siteVisitSequence, plotNumber, createIfMissing);
                    if (result != null)
                    {
                        // Tree measurements also update the shared TreePlotNumber and TreePlotId,
                        // so those follow the most recently fetched tree plot, not the most
                        // recently read one.
                        if (plotMeasurementType.IsTreePlotMeasurement())
                        {
                            TreePlotNumber = result.PlotNumber;
                            TreePlotId = result.PlotId;
                        }
                        var pmList = PlotMeasurements[plotMeasurementType][(SiteVisitSequence) siteVisitSequence];

                        // When the fetched measurement is not dirty, it is added while the
                        // collection's tracking is off, so storing an unchanged measurement in the
                        // cache happens outside tracking. A dirty one is added with tracking left
                        // as it was.
                        bool trackingDisabled = result.IsDirty == false;
                        if (trackingDisabled)
                            pmList.TrackingOff();

                        pmList.Add(result);

                        if (trackingDisabled)
                            pmList.TrackingOn();
                    }
                }
                else
                {
                    var pmCollection = PlotMeasurements[plotMeasurementType][(SiteVisitSequence) siteVisitSequence];
                    // On a hit with no plot number, this is the first cached entry; with a number,
                    // it is the first entry that has that number.
                    result =
                        pmCollection.FirstOrDefault(pm => !plotNumber.HasValue || pm.PlotNumber == plotNumber);
                }
            }
            return result;
        }

        public IdSelfTrackingCollection<AccessNote> AccessNotes
        {
            // The first non-null value is cached. A null result is fetched again on the next read.
            // If the value is not an IdSelfTrackingCollection, the cast throws
            // InvalidCastException.
            get { return _accessNotes ?? (_accessNotes = (IdSelfTrackingCollection<AccessNote>)DomainProcessor.AccessNotes); }
        }

        /// <summary>
        /// Contains two types of plot clusters
        /// 1. Tree plot clusters
        /// 2. Gc plot clusters
        /// </summary>
        public IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters => GetTreePlotClusters(SiteVisitSequence.Current);

        public PlotClusterVm GetPlotCluster(Guid plotId)
        {
            // Searches every category. It gives null when no cluster has the id and throws
            // InvalidOperationException when two clusters share it.
            return PlotClusters.SelectMany(category => category.Value).SingleOrDefault(pc => pc.PlotId == plotId);
        }

        public PlotClusterVm GetAvailableTreePlotCluster(int? plotNumber)
        {
            PlotClusterVm result = null;

            // If no tree plot category exists, this gives a default pair whose Value is null, and
            // the result stays null.
            var categories = PlotClusters.FirstOrDefault(pc => pc.Key.IsTreePlotCategory());

            result = categories.Value?.FirstOrDefault(pcx => plotNumber == null || plotNumber == pcx.PlotNumber);
  
            return result;
        }

        public PlotClusterVm GetPlotCluster(PlotCategory plotCategory, int? plotNumber)
        {
            // A missing category gives null. Otherwise a null plot number gives the category's
            // first cluster, and a given number gives its first match. PlotClusters is read twice
            // here, so GetTreePlotClusters runs twice.
            PlotClusterVm result = PlotClusters.ContainsKey(plotCategory) ? PlotClusters[plotCategory].FirstOrDefault(pc => plotNumber == null || plotNumber == pc.PlotNumber) : null;
            return result;
        }

        public PlotClusterVm GetOrCreateTreePlotCluster(PlotCategory plotCategory, int? plotNumber)
        {
            var pc = PlotClusters.ContainsKey(plotCategory) ? PlotClusters[plotCategory].FirstOrDefault(t => plotNumber == null || plotNumber == t.PlotNumber) : null;
            if (pc == null)
            {
                // Runs when the category is missing or has no cluster with the plot number. The
                // new cluster is built for the current SiteVisit and the requested category and
                // number.
                pc = CreatePlotCluster(plotCategory, SiteVisit, plotNumber);
            }
            return pc;
        }

        public OcularLayer Layer(Guid layerId)
        {
            // Throws InvalidOperationException if two ocular layers share the id, and gives null
            // if none matches.
            return CalibrationCall.OcularLayers.SingleOrDefault(l => l.Id == layerId);
        }

        public IIdSelfTrackingCollection<PlotClusterVm> GcPlotClusters
        {
            get
            {
                // Adds an empty GC entry when none exists, so callers always get a collection
                // here, unlike the TD properties below, which give null.
                if (!PlotClusters.ContainsKey(PlotCategory.GC))
                {
                    PlotClusters.Add(PlotCategory.GC, new IdSelfTrackingCollection<PlotClusterVm>());
                }
                return PlotClusters[PlotCategory.GC];
            }

        }

        public IIdSelfTrackingCollection<PlotClusterVm> IpcPlotClusters
        {
            get
            {
                var treePlotClusters = GetTreePlotClusters(SiteVisitSequence.Current);
                // Gives null, not an empty collection, when the current visit has no TD category.
                return treePlotClusters.ContainsKey(PlotCategory.TD) == false ? null : treePlotClusters[PlotCategory.TD];
            }
        }


        public IIdSelfTrackingCollection<PlotClusterVm> IpcPlotClustersPrevious
        {
            get
            {
                // Same as IpcPlotClusters but reads the previous visit's clusters.
                var treePlotClusters = GetTreePlotClusters(SiteVisitSequence.Previous);
                return treePlotClusters.ContainsKey(PlotCategory.TD) == false ? null : treePlotClusters[PlotCategory.TD];
            }
        }

        //Gets VP plot clusters
        public List<PlotClusterVm> GetVariablePlotClusters(SiteVisitSequence siteVisitSequence)
        {
            // Reads the tree clusters once and works only from that copy.
            var treePlotClusters = GetTreePlotClusters(siteVisitSequence);
            var variablePlotClusters = new List<PlotClusterVm>();
            // With no categories at all, the result is an empty list.
            if (treePlotClusters.Any())
            {
                // Counts variable radius clusters in the five tree categories, with a missing
                // category counting as zero. For example, TD with one variable cluster and AuxE
                // with three fixed ones give a total of 1, so all four clusters are returned.
                var variableCountI = treePlotClusters.ContainsKey(PlotCategory.TD) ? treePlotClusters[PlotCategory.TD].Count(t => t.IsVariableRadius) : 0;
                var variableCountA = treePlotClusters.ContainsKey(PlotCategory.AuxE) ? treePlotClusters[PlotCategory.AuxE].Count(t => t.IsVariableRadius) : 0;
                var variableCountB = treePlotClusters.ContainsKey(PlotCategory.AuxN) ? treePlotClusters[PlotCategory.AuxN].Count(t => t.IsVariableRadius) : 0;
                var variableCountAB = treePlotClusters.ContainsKey(PlotCategory.AuxS) ? treePlotClusters[PlotCategory.AuxS].Count(t => t.IsVariableRadius) : 0;
                var variableCountBC = treePlotClusters.ContainsKey(PlotCategory.AuxW) ? treePlotClusters[PlotCategory.AuxW].Count(t => t.IsVariableRadius) : 0;

                var variableCountTotal = variableCountI + variableCountA + variableCountB + variableCountAB + variableCountBC;

                // If any category holds a variable radius cluster, every cluster from all five
                // tree categories is returned, not only the variable ones; an absent category
                // adds none.
                if (variableCountTotal > 0)
                {
                    // Add all the tree plots
                    variablePlotClusters.AddRange(treePlotClusters.ContainsKey(PlotCategory.TD) ? treePlotClusters[PlotCategory.TD].ToList() : new List<PlotClusterVm>());
                    variablePlotClusters.AddRange(treePlotClusters.ContainsKey(PlotCategory.AuxE) ? treePlotClusters[PlotCategory.AuxE].ToList() : new List<PlotClusterVm>());
                    variablePlotClusters.AddRange(treePlotClusters.ContainsKey(PlotCategory.AuxN) ? treePlotClusters[PlotCategory.AuxN].ToList() : new List<PlotClusterVm>());
                    variablePlotClusters.AddRange(treePlotClusters.ContainsKey(PlotCategory.AuxS) ? treePlotClusters[PlotCategory.AuxS].ToList() : new List<PlotClusterVm>());
                    variablePlotClusters.AddRange(treePlotClusters.ContainsKey(PlotCategory.AuxW) ? treePlotClusters[PlotCategory.AuxW].ToList() : new List<PlotClusterVm>());
                }
            }
            return variablePlotClusters;
        }

        #endregion

        public IEnumerable<Guid> SiteVisitIds => _siteVisitIds;

        public SiteVisitSequence GetSiteVisitSequence(Guid siteVisitId)
        {
            // Loads the id table lazily on first use.
            if (_siteVisitIdLookup == null)
            {
                LoadSiteVisitIds();
            }
            if (_siteVisitSequenceLookup == null)
            {
                // Builds the reverse map once, leaving out sequences with no id. ToDictionary
                // throws if two sequences share an id.
                _siteVisitSequenceLookup = _siteVisitIdLookup.Where(kvp => kvp.Value.HasValue).ToDictionary(kvp => kvp.Value.Value, kvp => kvp.Key);
            }
            // An id that is not among the loaded visits throws KeyNotFoundException.
            return _siteVisitSequenceLookup[siteVisitId];
        }

        public Guid? GetSiteVisitId(SiteVisitSequence siteVisitSequence)
        {
            if (_siteVisitIdLookup == null)
            {
                LoadSiteVisitIds();
            }
            // All three sequences are always keys, so this never throws; a sequence with no visit
            // gives null.
            return _siteVisitIdLookup[siteVisitSequence];
        }

        private void LoadSiteVisitIds()
        {
            // Starts every sequence at null so that lookups for visits that do not exist still
            // find a key.
            _siteVisitIdLookup = new Dictionary<SiteVisitSequence, Guid?>()
            {
                { SiteVisitSequence.Current, null },
                { SiteVisitSequence.Previous, null },
                { SiteVisitSequence.Oldest, null }
            };

            var siteVisitIds = DomainProcessor.SiteVisitIds;
            if (siteVisitIds != null)
            {

                // Keeps at most the first three ids. When the processor gives null, _siteVisitIds
                // is not assigned here and every sequence stays null.
                this._siteVisitIds = siteVisitIds.Take(3).ToList();
                for (int i = 0; i < _siteVisitIds.Count; i++)
                {
                    // Position i becomes the sequence whose numeric value is i. For example, two
                    // ids fill the first two sequence values and leave the third null.
                    _siteVisitIdLookup[(SiteVisitSequence)i] = _siteVisitIds[i];
                }
            }

            // Counts only sequences that received an id: two ids give 2, and null ids give 0.
            this._dataGlobal.SiteVisitCount = _siteVisitIdLookup.Where(kvp => kvp.Value.HasValue).Count();

        }
    }
}
