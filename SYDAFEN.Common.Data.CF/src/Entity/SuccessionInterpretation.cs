/*
 * Represents a succession interpretation for one plot measurement: canopy gaps, old-growth class,
 * counts of old trees by condition, snag ratings, stand and tree age, structural and stability
 * codes, harvesting, tree size and vertical structure, plus collections of disturbances and tree
 * species. Map copies seventeen columns from a positional row after the base class's columns, and
 * the static proxies get or set any property by name. Several string properties carry LookupSource
 * attributes naming their lookup, while Snags, SnagsCoarseWoodyDebrisRating and StandAge carry
 * none. Comments comes from CommentedEntity and is reached here only through the proxies.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel;
using SYDAFEN.Common.ORM.Attribute;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class SuccessionInterpretation : CommentedEntity
    {
        /// <summary>
        /// Both collections start empty, so a new interpretation can collect disturbances and
        /// species without null checks; ORM_SetProxy can still replace them.
        /// </summary>
        public SuccessionInterpretation()
        {
            Disturbances = new List<SuccessionInterpretationDisturbance>();
            TreeSpecies = new List<SuccessionInterpretationTreeSpecies>();
        }

        /// <summary>
        /// CanopyGaps and OldGrowthForest have no Length on their Field attributes, unlike the
        /// other code strings, which are given 10.
        /// </summary>
        [LookupSource("CanopyGaps")]
        [Field]
        public string CanopyGaps { get; set; }

        [Reference]
        public ICollection<SuccessionInterpretationDisturbance> Disturbances { get; set; }

        [LookupSource("OldGrowthForest")]
        [Field]
        public string OldGrowthForest { get; set; }

        /// <summary>
        /// The old tree counts and PercentLivingOldTrees are nullable, so an unrecorded value stays
        /// null instead of reading as zero. Nothing here checks that the percentage lies between 0
        /// and 100 or that the counts are non-negative.
        /// </summary>
        [Field]
        public int? OldTreeDead { get; set; }

        [Field]
        public int? OldTreeFallen { get; set; }

        [Field]
        public int? OldTreeLive { get; set; }

        [Field]
        public int? OldTreeStumps { get; set; }

        [Field]
        public int? PercentLivingOldTrees { get; set; }

        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }

        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [Field(Length = 10)]
        public string Snags { get; set; }

        [Field(Length = 10)]
        public string SnagsCoarseWoodyDebrisRating { get; set; }

        [Field(Length = 10)]
        public string StandAge { get; set; }

        [LookupSource("StructuralStages")]
        [Field(Length = 10)]
        public string StructuralStages { get; set; }

        [LookupSource("SuccessionalStability")]
        [Field(Length = 10)]
        public string SuccessionalStability { get; set; }

        [LookupSource("TreeAge")]
        [Field(Length = 10)]
        public string TreeAge { get; set; }

        [LookupSource("TreeHarvesting")]
        [Field(Length = 10)]
        public string TreeHarvesting { get; set; }

        [LookupSource("TreeSize")]
        [Field(Length = 10)]
        public string TreeSize { get; set; }

        [Reference]
        public ICollection<SuccessionInterpretationTreeSpecies> TreeSpecies { get; set; }

        [LookupSource("VerticalStructure")]
        [Field(Length = 10)]
        public string VerticalStructure { get; set; }

        public override int Map(object[] results)
        {
            // base.Map returns the index of the first column for this class, and each read below
            // advances it by one.
            int i = base.Map(results);

            // The seventeen reads follow a fixed order, PlotMeasurementId first and the rest
            // alphabetical, which need not match the property or switch order. If base.Map
            // returned 2, CanopyGaps is results[3], VerticalStructure is results[18], and 19 is
            // returned. Adding a column means inserting its read at the matching position.
            PlotMeasurementId = (Guid)results[i++].DbNullable();
            CanopyGaps = (string)results[i++].DbNullable();
            OldGrowthForest = (string)results[i++].DbNullable();
            OldTreeDead = (int?)results[i++].DbNullable();
            OldTreeFallen = (int?)results[i++].DbNullable();
            OldTreeLive = (int?)results[i++].DbNullable();
            OldTreeStumps = (int?)results[i++].DbNullable();
            PercentLivingOldTrees = (int?)results[i++].DbNullable();
            Snags = (string)results[i++].DbNullable();
            SnagsCoarseWoodyDebrisRating = (string)results[i++].DbNullable();
            StandAge = (string)results[i++].DbNullable();
            StructuralStages = (string)results[i++].DbNullable();
            SuccessionalStability = (string)results[i++].DbNullable();
            TreeAge = (string)results[i++].DbNullable();
            TreeHarvesting = (string)results[i++].DbNullable();
            TreeSize = (string)results[i++].DbNullable();
            VerticalStructure = (string)results[i++].DbNullable();

            return i;
        }

        /// <summary>
        /// Returns null for a null obj; otherwise it returns the named property boxed as object,
        /// with empty nullable counts coming back as null and the collections as the instance's own
        /// references. Names outside the switch go to ProxyData.GetProxyOutOfRange, and null is
        /// returned if that call returns.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                SuccessionInterpretation t = (SuccessionInterpretation)obj;
                switch (name)
                {
                    case "Id":
                        value = t.Id;
                        break;
                    case "Comments":
                        value = t.Comments;
                        break;
                    // The case order here and in ORM_SetProxy differs from Map's column order.
                    // Only the name matters in these switches, so reordering cases changes
                    // nothing.
                    case "Disturbances":
                        value = t.Disturbances;
                        break;
                    case "CanopyGaps":
                        value = t.CanopyGaps;
                        break;
                    case "OldGrowthForest":
                        value = t.OldGrowthForest;
                        break;
                    case "OldTreeLive":
                        value = t.OldTreeLive;
                        break;
                    case "OldTreeFallen":
                        value = t.OldTreeFallen;
                        break;
                    case "OldTreeDead":
                        value = t.OldTreeDead;
                        break;
                    case "OldTreeStumps":
                        value = t.OldTreeStumps;
                        break;
                    case "PercentLivingOldTrees":
                        value = t.PercentLivingOldTrees;
                        break;
                    case "PlotMeasurement":
                        value = t.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        value = t.PlotMeasurementId;
                        break;
                    case "SnagsCoarseWoodyDebrisRating":
                        value = t.SnagsCoarseWoodyDebrisRating;
                        break;
                    case "Snags":
                        value = t.Snags;
                        break;
                    case "StandAge":
                        value = t.StandAge;
                        break;
                    case "StructuralStages":
                        value = t.StructuralStages;
                        break;
                    // TreeSpecies is the collection of SuccessionInterpretationTreeSpecies, not a
                    // code string like TreeAge or TreeSize, so callers receive an ICollection
                    // here.
                    case "TreeSpecies":
                        value = t.TreeSpecies;
                        break;
                    case "SuccessionalStability":
                        value = t.SuccessionalStability;
                        break;
                    case "TreeAge":
                        value = t.TreeAge;
                        break;
                    case "TreeHarvesting":
                        value = t.TreeHarvesting;
                        break;
                    case "TreeSize":
                        value = t.TreeSize;
                        break;
                    case "VerticalStructure":
                        value = t.VerticalStructure;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, t);
                        break;
                }
            }

            return value;
        }

        private static SuccessionInterpretation ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj creates a new instance whose two collections are already empty before any
            // pair is applied.
            SuccessionInterpretation t = obj != null ? (SuccessionInterpretation)obj : new SuccessionInterpretation();

            // Pairs apply in enumeration order, so a repeated name keeps its last value, and an
            // empty sequence returns the object unchanged.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        // Only Id and PlotMeasurementId reject null here, since unboxing null to
                        // Guid throws; the string, int? and collection cases accept null.
                        t.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        t.Comments = (string)nameValue.Value;
                        break;
                    case "CanopyGaps":
                        t.CanopyGaps = (string)nameValue.Value;
                        break;
                    case "Disturbances":
                        // Setting a collection replaces the list made by the constructor instead
                        // of adding to it.
                        t.Disturbances = (ICollection<SuccessionInterpretationDisturbance>)nameValue.Value;
                        break;
                    case "OldGrowthForest":
                        t.OldGrowthForest = (string)nameValue.Value;
                        break;
                    case "OldTreeLive":
                        // A boxed value of any type other than int, such as a long, makes this
                        // unboxing throw, because unboxing to int? requires the exact underlying
                        // type.
                        t.OldTreeLive = (int?)nameValue.Value;
                        break;
                    case "OldTreeFallen":
                        t.OldTreeFallen = (int?)nameValue.Value;
                        break;
                    case "OldTreeDead":
                        t.OldTreeDead = (int?)nameValue.Value;
                        break;
                    case "OldTreeStumps":
                        t.OldTreeStumps = (int?)nameValue.Value;
                        break;
                    case "PercentLivingOldTrees":
                        t.PercentLivingOldTrees = (int?)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        t.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        t.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    case "SnagsCoarseWoodyDebrisRating":
                        t.SnagsCoarseWoodyDebrisRating = (string)nameValue.Value;
                        break;
                    case "Snags":
                        t.Snags = (string)nameValue.Value;
                        break;
                    case "StandAge":
                        t.StandAge = (string)nameValue.Value;
                        break;
                    case "StructuralStages":
                        t.StructuralStages = (string)nameValue.Value;
                        break;
                    case "SuccessionalStability":
                        t.SuccessionalStability = (string)nameValue.Value;
                        break;
                    case "TreeAge":
                        t.TreeAge = (string)nameValue.Value;
                        break;
                    case "TreeHarvesting":
                        t.TreeHarvesting = (string)nameValue.Value;
                        break;
                    case "TreeSize":
                        t.TreeSize = (string)nameValue.Value;
                        break;
                    case "TreeSpecies":
                        t.TreeSpecies = (ICollection<SuccessionInterpretationTreeSpecies>)nameValue.Value;
                        break;
                    case "VerticalStructure":
                        t.VerticalStructure = (string)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, t);
                        break;
                }
            });

            return t;
        }
    }
}
