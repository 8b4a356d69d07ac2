/*
 * Holds a plot measurement's succession interpretation: lookup-coded descriptive strings, nullable
 * old-tree counts, and two child collections of ranked disturbances and tree species entries. It
 * also exposes flattened slots that each read and write a single collection entry. CurrentSpp1/2
 * and PreviousSpp1/2 pick a species entry by sequence number and currency letter, and
 * SuccessionInterpretationDisturbance1 to 4 pick a disturbance by rank. Reading an empty slot adds
 * nothing, while writing one creates the entry on demand. GetProxy reads every property declared
 * here by name, plus Id and Comments.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("SuccessionInterpretation")]
    public class SuccessionInterpretation : CommentedIdSelfTracking
    {
        #region Local Variables

        private string _canopyGaps;
        /// <summary>
        /// Child disturbances, each carrying a Rank; GetDisturbance and SetDisturbance use the rank
        /// as the key for the four flattened disturbance slots.
        /// </summary>
        private IIdSelfTrackingCollection<SuccessionInterpretationDisturbance> _disturbances;
        private string _oldGrowthForest;
        /// <summary>
        /// Nullable, so an unrecorded count (null) stays distinct from a count of zero; no count is
        /// range-checked here.
        /// </summary>
        private int? _oldTreeDead;
        private int? _oldTreeFallen;
        private int? _oldTreeLive;
        private int? _oldTreeStumps;
        private int? _percentLivingOldTrees;
        private Guid _plotMeasurementId;
        private string _snags;
        private string _snagsCoarseWoodyDebrisRating;
        private string _standAge;
        private string _structuralStages;
        private string _successionalStability;
        private string _treeAge;
        private string _treeHarvesting;
        private string _treeSize;
        /// <summary>
        /// Child species entries, keyed for the flattened properties by the pair SequenceNumber and
        /// Currency, so sequence number 1 can hold one entry under "C" and another under "P".
        /// </summary>
        private IIdSelfTrackingCollection<SuccessionInterpretationTreeSpecies> _treeSpecies;
        private string _verticalStructure;

        #endregion

        #region Constructors

        /// <summary>
        /// Both collections have to exist before any flattened property is used, because the
        /// helpers query the fields directly without a null check; a null field makes them throw
        /// NullReferenceException.
        /// </summary>
        public SuccessionInterpretation()
        {
            Disturbances = new IdSelfTrackingCollection<SuccessionInterpretationDisturbance>();
            TreeSpecies = new IdSelfTrackingCollection<SuccessionInterpretationTreeSpecies>();
        }

        #endregion

        #region Public Properties

        [EntityMap]
        [LookupSource("CanopyGaps")]
        public string CanopyGaps
        {
            get { return _canopyGaps; }
            set { Set("CanopyGaps", value, ref _canopyGaps); }
        }

        /// <summary>
        /// Current species slot 1 is the entry with SequenceNumber 1 and Currency "C". For example,
        /// setting CurrentSpp1 to "A" on a new instance adds one entry (1, "C", "A"). Reading
        /// PreviousSpp1 afterwards still returns null, because that slot looks for Currency "P".
        /// </summary>
        public string CurrentSpp1
        {
            get { return GetSpecies(1, "C"); }
            set { SetSpecies(1, "C", value); }
        }

        public string CurrentSpp2
        {
            get { return GetSpecies(2, "C"); }
            set { SetSpecies(2, "C", value); }
        }

        /// <summary>
        /// The name passed to SetObject here is SuccessionInterpretationDisturbances, while
        /// GetProxy answers to Disturbances; TreeSpecies has the same split, using
        /// SuccessionInterpretationTreeSpeciesList.
        /// </summary>
        public IIdSelfTrackingCollection<SuccessionInterpretationDisturbance> Disturbances
        {
            get { return _disturbances; }
            set { SetObject("SuccessionInterpretationDisturbances", value, ref _disturbances); }
        }

        [EntityMap]
        [LookupSource("OldGrowthForest")]
        public string OldGrowthForest
        {
            get { return _oldGrowthForest; }
            set { Set("OldGrowthForest", value, ref _oldGrowthForest); }
        }

        [EntityMap]
        public int? OldTreeDead
        {
            get { return _oldTreeDead; }
            set { Set("OldTreeDead", value, ref _oldTreeDead); }
        }

        [EntityMap]
        public int? OldTreeFallen
        {
            get { return _oldTreeFallen; }
            set { Set("OldTreeFallen", value, ref _oldTreeFallen); }
        }

        [EntityMap]
        public int? OldTreeLive
        {
            get { return _oldTreeLive; }
            set { Set("OldTreeLive", value, ref _oldTreeLive); }
        }

        [EntityMap]
        public int? OldTreeStumps
        {
            get { return _oldTreeStumps; }
            set { Set("OldTreeStumps", value, ref _oldTreeStumps); }
        }

        /// <summary>
        /// Stored as given; nothing here limits it to 0 through 100 or relates it to the OldTree
        /// counts.
        /// </summary>
        [EntityMap]
        public int? PercentLivingOldTrees
        {
            get { return _percentLivingOldTrees; }
            set { Set("PercentLivingOldTrees", value, ref _percentLivingOldTrees); }
        }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        /// <summary>
        /// Previous species slots use Currency "P" with the same sequence numbers as the current
        /// slots.
        /// </summary>
        public string PreviousSpp1
        {
            get { return GetSpecies(1, "P"); }
            set { SetSpecies(1, "P", value); }
        }

        public string PreviousSpp2
        {
            get { return GetSpecies(2, "P"); }
            set { SetSpecies(2, "P", value); }
        }

        [EntityMap]
        [LookupSource("Snags")]
        public string Snags
        {
            get { return _snags; }
            set { Set("Snags", value, ref _snags); }
        }

        [EntityMap]
        [LookupSource("SnagsCwdRating")]
        public string SnagsCoarseWoodyDebrisRating
        {
            get { return _snagsCoarseWoodyDebrisRating; }
            set { Set("SnagsCoarseWoodyDebrisRating", value, ref _snagsCoarseWoodyDebrisRating); }
        }

        [EntityMap]
        [LookupSource("StandAge")]
        public string StandAge
        {
            get { return _standAge; }
            set { Set("StandAge", value, ref _standAge); }
        }

        [EntityMap]
        [LookupSource("StructuralStages")]
        public string StructuralStages
        {
            get { return _structuralStages; }
            set { Set("StructuralStages", value, ref _structuralStages); }
        }

        [EntityMap]
        [LookupSource("SuccessionalStability")]
        public string SuccessionalStability
        {
            get { return _successionalStability; }
            set { Set("SuccessionalStability", value, ref _successionalStability); }
        }

        /// <summary>
        /// Disturbance slot 1 is the disturbance with Rank 1; a rank with no entry reads as an
        /// empty string, not null.
        /// </summary>
        public string SuccessionInterpretationDisturbance1
        {
            get { return GetDisturbance(1); }
            set { SetDisturbance(1, value); }
        }

        public string SuccessionInterpretationDisturbance2
        {
            get { return GetDisturbance(2); }
            set { SetDisturbance(2, value); }
        }

        public string SuccessionInterpretationDisturbance3
        {
            get { return GetDisturbance(3); }
            set { SetDisturbance(3, value); }
        }

        public string SuccessionInterpretationDisturbance4
        {
            get { return GetDisturbance(4); }
            set { SetDisturbance(4, value); }
        }

        [EntityMap]
        [LookupSource("TreeAge")]
        public string TreeAge
        {
            get { return _treeAge; }
            set { Set("TreeAge", value, ref _treeAge); }
        }

        [EntityMap]
        [LookupSource("TreeHarvesting")]
        public string TreeHarvesting
        {
            get { return _treeHarvesting; }
            set { Set("TreeHarvesting", value, ref _treeHarvesting); }
        }

        [EntityMap]
        [LookupSource("TreeSize")]
        public string TreeSize
        {
            get { return _treeSize; }
            set { Set("TreeSize", value, ref _treeSize); }
        }

        public IIdSelfTrackingCollection<SuccessionInterpretationTreeSpecies> TreeSpecies
        {
            get { return _treeSpecies; }
            set { SetObject("SuccessionInterpretationTreeSpeciesList", value, ref _treeSpecies); }
        }

        [EntityMap]
        [LookupSource("VerticalStructure")]
        public string VerticalStructure
        {
            get { return _verticalStructure; }
            set { Set("VerticalStructure", value, ref _verticalStructure); }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Takes the first disturbance with the given rank and returns its Disturbance text, or
        /// String.Empty when no entry has that rank. For example, with only a rank-3 entry present,
        /// SuccessionInterpretationDisturbance1 reads "" and SuccessionInterpretationDisturbance3
        /// reads that entry's text. GetSpecies, by contrast, returns null for a missing entry.
        /// </summary>
        private string GetDisturbance(int rank)
        {
            var disturbance = _disturbances.FirstOrDefault(d => d.Rank == rank);
            if (disturbance == null)
            {
                return String.Empty;
            }

            return disturbance.Disturbance;
        }

        /// <summary>
        /// Maps a property name to its value through the public getter, or returns null for a null
        /// obj; an obj of another type throws InvalidCastException. Flattened names such as
        /// CurrentSpp1 go through GetSpecies or GetDisturbance, so they reflect the current
        /// collection contents and never add entries.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object returnVal = null;
            if (obj != null)
            {
                var e = (SuccessionInterpretation)obj;
                switch (name)
                {
                    case "Id":
                        returnVal = e.Id;
                        break;
                    case "Comments":
                        returnVal = e.Comments;
                        break;
                    case "PlotMeasurementId":
                        returnVal = e.PlotMeasurementId;
                        break;
                    case "CanopyGaps":
                        returnVal = e.CanopyGaps;
                        break;
                    case "OldGrowthForest":
                        returnVal = e.OldGrowthForest;
                        break;
                    case "PercentLivingOldTrees":
                        returnVal = e.PercentLivingOldTrees;
                        break;
                    case "SnagsCoarseWoodyDebrisRating":
                        returnVal = e.SnagsCoarseWoodyDebrisRating;
                        break;
                    case "Snags":
                        returnVal = e.Snags;
                        break;
                    case "StandAge":
                        returnVal = e.StandAge;
                        break;
                    case "StructuralStages":
                        returnVal = e.StructuralStages;
                        break;
                    case "Disturbances":
                        returnVal = e.Disturbances;
                        break;
                    case "TreeSpecies":
                        returnVal = e.TreeSpecies;
                        break;
                    case "SuccessionalStability":
                        returnVal = e.SuccessionalStability;
                        break;
                    case "TreeAge":
                        returnVal = e.TreeAge;
                        break;
                    case "TreeHarvesting":
                        returnVal = e.TreeHarvesting;
                        break;
                    case "TreeSize":
                        returnVal = e.TreeSize;
                        break;
                    case "VerticalStructure":
                        returnVal = e.VerticalStructure;
                        break;
                    case "OldTreeLive":
                        returnVal = e.OldTreeLive;
                        break;
                    case "OldTreeFallen":
                        returnVal = e.OldTreeFallen;
                        break;
                    case "OldTreeDead":
                        returnVal = e.OldTreeDead;
                        break;
                    case "OldTreeStumps":
                        returnVal = e.OldTreeStumps;
                        break;
                    case "SuccessionInterpretationDisturbance1":
                        returnVal = e.SuccessionInterpretationDisturbance1;
                        break;
                    case "SuccessionInterpretationDisturbance2":
                        returnVal = e.SuccessionInterpretationDisturbance2;
                        break;
                    case "SuccessionInterpretationDisturbance3":
                        returnVal = e.SuccessionInterpretationDisturbance3;
                        break;
                    case "SuccessionInterpretationDisturbance4":
                        returnVal = e.SuccessionInterpretationDisturbance4;
                        break;
                    case "CurrentSpp1":
                        returnVal = e.CurrentSpp1;
                        break;
                    case "CurrentSpp2":
                        returnVal = e.CurrentSpp2;
                        break;
                    case "PreviousSpp1":
                        returnVal = e.PreviousSpp1;
                        break;
                    case "PreviousSpp2":
                        returnVal = e.PreviousSpp2;
                        break;
                    // Unknown names go to ProxyData.GetProxyOutOfRange; if that call returns, the
                    // caller receives null.
                    default:
                        ProxyData.GetProxyOutOfRange(name, e);
                        break;
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Returns Species from the first entry whose SequenceNumber and Currency both match, or
        /// null when none does. Currency is compared as an exact, case-sensitive string, so "c"
        /// would not find a "C" entry.
        /// </summary>
        private string GetSpecies(int sequenceNumber, string currency)
        {
            var tsp = _treeSpecies.FirstOrDefault(d => d.SequenceNumber == sequenceNumber && d.Currency == currency);
            if (tsp == null)
            {
                return null;
            }

            return tsp.Species;
        }

        /// <summary>
        /// Writes the disturbance text for a rank, adding a new entry when that rank is absent.
        /// SingleOrDefault here, unlike FirstOrDefault in GetDisturbance, throws
        /// InvalidOperationException if two entries already share the rank. Writing null or an
        /// empty string to an absent rank still adds an entry holding that value.
        /// </summary>
        private void SetDisturbance(int rank, string value)
        {
            var disturbance = _disturbances.SingleOrDefault(d => d.Rank == rank);
            if (disturbance == null)
            {
                // The new entry gets a fresh Guid, and its SuccessionInterpretationId copies this
                // entity's Id as it stands at this moment.
                disturbance = new SuccessionInterpretationDisturbance()
                {
                    Id = Guid.NewGuid(),
                    SuccessionInterpretationId = Id,
                    Rank = rank,
                    Disturbance = value
                };

                _disturbances.Add(disturbance);
            }
            else
            {
                disturbance.Disturbance = value;
            }
        }

        /// <summary>
        /// Writes the species for a sequence number and currency pair, updating the first matching
        /// entry or adding one when none matches. Writing null to an absent slot still adds an
        /// entry whose Species is null.
        /// </summary>
        private void SetSpecies(int sequenceNumber, string currency, string value)
        {
            var tsp = _treeSpecies.FirstOrDefault(d => d.SequenceNumber == sequenceNumber && d.Currency == currency);
            if (tsp == null)
            {
                // Unlike in SetDisturbance, no Id is assigned to the new entry here;
                // SuccessionInterpretationId takes this entity's current Id.
                tsp = new SuccessionInterpretationTreeSpecies()
                {
                    SequenceNumber = sequenceNumber,
                    SuccessionInterpretationId = Id,
                    Currency = currency,
                    Species = value
                };

                _treeSpecies.Add(tsp);
            }
            else
            {
                tsp.Species = value;
            }
        }

        #endregion
    }
}
