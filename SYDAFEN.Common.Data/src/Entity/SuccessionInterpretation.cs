/*
 * Holds one plot measurement's succession interpretation: stand, tree and snag ratings, old tree
 * counts, and two child collections for disturbances and tree species. Map fills the scalar fields
 * from a positional result array after the base class's columns. ORM_GetProxy and ORM_SetProxy
 * read and write every property, including the inherited Id and Comments, by string name. The
 * reference and collection properties are never filled by Map; they stay as constructed or are set
 * through ORM_SetProxy.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    internal class SuccessionInterpretation : CommentedEntity
    {
        /// <summary>
        /// Both child collections start as empty lists, so a new instance, including one created
        /// inside ORM_SetProxy, never exposes them as null until a proxy call replaces them.
        /// </summary>
        public SuccessionInterpretation()
        {
            this.Disturbances = new List<SuccessionInterpretationDisturbance>();
            this.TreeSpecies = new List<SuccessionInterpretationTreeSpecies>();
        }

        [LookupSource("CanopyGaps")]
        [Field]
        public string CanopyGaps { get; set; }

        /// <summary>
        /// Not read by Map. It changes only through the constructor or the "Disturbances" case of
        /// ORM_SetProxy, which assigns whatever collection it is handed.
        /// </summary>
        [Reference]
        public ICollection<SuccessionInterpretationDisturbance> Disturbances { get; set; }

        [LookupSource("OldGrowthForest")]
        [Field]
        public string OldGrowthForest { get; set; }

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

        /// <summary>
        /// Marked Ordinal = 1 and read first in Map. The other fields follow it in alphabetical
        /// order.
        /// </summary>
        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [Field(Length = 10)]
        public string Snags { get; set; }

        [Field(Length = 10)]
        public string SnagsCoarseWoodyDebrisRating { get; set; }

        [Field(Length = 10)]
        public string StandAge { get; set; }

        [Field(Length = 10)]
        [LookupSource("StructuralStages")]
        public string StructuralStages { get; set; }

        [LookupSource("SuccessionalStability")]
        [Field(Length = 10)]
        public string SuccessionalStability { get; set; }

        [Field(Length = 10)]
        [LookupSource("TreeAge")]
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

        /// <summary>
        /// Reads 17 columns after the base ones. PlotMeasurementId comes first, then the fields
        /// alphabetically from CanopyGaps to VerticalStructure. Reordering these lines shifts every
        /// value into the wrong property, because the array is read only by position. If base.Map
        /// returns 4, PlotMeasurementId is results[4], VerticalStructure is results[20], and 21 is
        /// returned.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);

            // Unlike the key columns in the other entities here, this one goes through DbNullable
            // before the Guid cast.
            PlotMeasurementId = (Guid)results[index++].DbNullable();
            CanopyGaps = (string)results[index++].DbNullable();
            OldGrowthForest = (string)results[index++].DbNullable();
            // The four old tree counts are read Dead, Fallen, Live, Stumps. That is alphabetical
            // order, not the order the proxy switches list them.
            OldTreeDead = (int?)results[index++].DbNullable();
            OldTreeFallen = (int?)results[index++].DbNullable();
            OldTreeLive = (int?)results[index++].DbNullable();
            OldTreeStumps = (int?)results[index++].DbNullable();
            PercentLivingOldTrees = (int?)results[index++].DbNullable();
            Snags = (string)results[index++].DbNullable();
            SnagsCoarseWoodyDebrisRating = (string)results[index++].DbNullable();
            StandAge = (string)results[index++].DbNullable();
            StructuralStages = (string)results[index++].DbNullable();
            SuccessionalStability = (string)results[index++].DbNullable();
            TreeAge = (string)results[index++].DbNullable();
            TreeHarvesting = (string)results[index++].DbNullable();
            TreeSize = (string)results[index++].DbNullable();
            VerticalStructure = (string)results[index++].DbNullable();

            // Points just past VerticalStructure, so a caller can keep reading the same array.
            return index;
        }

        /// <summary>
        /// Returns any mapped or inherited property by name, including the two collections and the
        /// PlotMeasurement reference. A null object gives null. Any other name goes to
        /// ProxyData.GetProxyOutOfRange, after which null is returned.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            if (obj == null)
                return null;

            var entity = (SuccessionInterpretation)obj;
            switch (name)
            {
                case "Id": return entity.Id;
                // Comments is inherited from CommentedEntity but is exposed here like the class's
                // own properties.
                case "Comments": return entity.Comments;
                case "Disturbances": return entity.Disturbances;
                case "CanopyGaps": return entity.CanopyGaps;
                case "OldGrowthForest": return entity.OldGrowthForest;
                case "OldTreeLive": return entity.OldTreeLive;
                case "OldTreeFallen": return entity.OldTreeFallen;
                case "OldTreeDead": return entity.OldTreeDead;
                case "OldTreeStumps": return entity.OldTreeStumps;
                case "PercentLivingOldTrees": return entity.PercentLivingOldTrees;
                case "PlotMeasurement": return entity.PlotMeasurement;
                case "PlotMeasurementId": return entity.PlotMeasurementId;
                case "SnagsCoarseWoodyDebrisRating": return entity.SnagsCoarseWoodyDebrisRating;
                case "Snags": return entity.Snags;
                case "StandAge": return entity.StandAge;
                case "StructuralStages": return entity.StructuralStages;
                case "TreeSpecies": return entity.TreeSpecies;
                case "SuccessionalStability": return entity.SuccessionalStability;
                case "TreeAge": return entity.TreeAge;
                case "TreeHarvesting": return entity.TreeHarvesting;
                case "TreeSize": return entity.TreeSize;
                case "VerticalStructure": return entity.VerticalStructure;
            }

            ProxyData.GetProxyOutOfRange(name, entity);
            return null;
        }

        /// <summary>
        /// Applies each name/value pair to the entity through a direct cast. A value of the wrong
        /// type throws InvalidCastException, and a null value for Id or PlotMeasurementId fails the
        /// unboxing to Guid.
        /// </summary>
        private static SuccessionInterpretation ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // The constructor runs only when no object is passed, so only new instances get the
            // empty collections set up there.
            var entity = obj != null ? (SuccessionInterpretation)obj : new SuccessionInterpretation();

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string)nameValue.Value;
                        break;
                    case "CanopyGaps":
                        entity.CanopyGaps = (string)nameValue.Value;
                        break;
                    case "Disturbances":
                        // Replaces the list rather than adding to it. A null value here leaves
                        // Disturbances null, overriding the constructor's empty list.
                        entity.Disturbances = (ICollection<SuccessionInterpretationDisturbance>)nameValue.Value;
                        break;
                    case "OldGrowthForest":
                        entity.OldGrowthForest = (string)nameValue.Value;
                        break;
                    case "OldTreeLive":
                        // The int? casts accept null, so these counts can be cleared.
                        entity.OldTreeLive = (int?)nameValue.Value;
                        break;
                    case "OldTreeFallen":
                        entity.OldTreeFallen = (int?)nameValue.Value;
                        break;
                    case "OldTreeDead":
                        entity.OldTreeDead = (int?)nameValue.Value;
                        break;
                    case "OldTreeStumps":
                        entity.OldTreeStumps = (int?)nameValue.Value;
                        break;
                    case "PercentLivingOldTrees":
                        entity.PercentLivingOldTrees = (int?)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    case "SnagsCoarseWoodyDebrisRating":
                        entity.SnagsCoarseWoodyDebrisRating = (string)nameValue.Value;
                        break;
                    case "Snags":
                        entity.Snags = (string)nameValue.Value;
                        break;
                    case "StandAge":
                        entity.StandAge = (string)nameValue.Value;
                        break;
                    case "StructuralStages":
                        entity.StructuralStages = (string)nameValue.Value;
                        break;
                    case "SuccessionalStability":
                        entity.SuccessionalStability = (string)nameValue.Value;
                        break;
                    case "TreeAge":
                        entity.TreeAge = (string)nameValue.Value;
                        break;
                    case "TreeHarvesting":
                        entity.TreeHarvesting = (string)nameValue.Value;
                        break;
                    case "TreeSize":
                        entity.TreeSize = (string)nameValue.Value;
                        break;
                    case "TreeSpecies":
                        entity.TreeSpecies = (ICollection<SuccessionInterpretationTreeSpecies>)nameValue.Value;
                        break;
                    case "VerticalStructure":
                        entity.VerticalStructure = (string)nameValue.Value;
                        break;
                    default:
                        // Unknown names are handed to ProxyData.SetProxyOutOfRange along with the
                        // entity.
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
