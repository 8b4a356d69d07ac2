/*
 * Represents a plot measurement's succession history: stand structure, succession stage and
 * wetland class codes, plus collections of natural disturbances, plot tree treatments and tree
 * cover origins. It derives from CommentedEntity, so its proxies also get and set Comments, though
 * Map reads no Comments column itself. Map fills the scalar fields from a positional row. The
 * static proxies read or write any property by name.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel;
using SYDAFEN.Common.ORM.Attribute;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class SuccessionHistory : CommentedEntity
    {
        /// <summary>
        /// All three collections start empty, so a new history can be filled without null checks;
        /// the setter proxy may later replace any of them.
        /// </summary>
        public SuccessionHistory()
        {
            PlotTreeTreatments = new List<PlotTreeTreatment>();
            TreeCoverOrigins = new List<TreeCoverOrigin>();
            NaturalDisturbances = new List<NaturalDisturbance>();
        }

        [Reference]
        public ICollection<NaturalDisturbance> NaturalDisturbances { get; set; }

        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }

        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [Reference]
        public ICollection<PlotTreeTreatment> PlotTreeTreatments { get; set; }

        /// <summary>
        /// The Length values are attribute metadata only. Nothing in this class trims or checks the
        /// strings, so Map and the setter accept longer values.
        /// </summary>
        [Field(Length = 4)]
        public string StandStructure { get; set; }

        [Field(Length = 2)]
        public string SuccessionStage { get; set; }

        [Reference]
        public ICollection<TreeCoverOrigin> TreeCoverOrigins { get; set; }

        [Field(Length = 2)]
        public string WetlandClass { get; set; }

        public override int Map(object[] results)
        {
            // Four columns follow whatever base.Map consumed: if it returned 2, PlotMeasurementId
            // is results[2], WetlandClass is results[5], and 6 is returned.
            int i = base.Map(results);

            PlotMeasurementId = (Guid)results[i++].DbNullable();
            StandStructure = (string)results[i++].DbNullable();
            SuccessionStage = (string)results[i++].DbNullable();
            WetlandClass = (string)results[i++].DbNullable();

            return i;
        }

        /// <summary>
        /// Returns null for a null obj, and the instance's own references for the three lists.
        /// Unrecognized names go to ProxyData.GetProxyOutOfRange, and null is returned if that call
        /// returns.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                SuccessionHistory t = (SuccessionHistory)obj;
                switch (name)
                {
                    case "Id":
                        value = t.Id;
                        break;
                    case "Comments":
                        value = t.Comments;
                        break;
                    case "PlotMeasurement":
                        value = t.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        value = t.PlotMeasurementId;
                        break;
                    case "NaturalDisturbances":
                        value = t.NaturalDisturbances;
                        break;
                    case "PlotTreeTreatments":
                        value = t.PlotTreeTreatments;
                        break;
                    case "StandStructure":
                        value = t.StandStructure;
                        break;
                    case "SuccessionStage":
                        value = t.SuccessionStage;
                        break;
                    case "TreeCoverOrigins":
                        value = t.TreeCoverOrigins;
                        break;
                    case "WetlandClass":
                        value = t.WetlandClass;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, t);
                        break;
                }
            }

            return value;
        }

        private static SuccessionHistory ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj creates a new SuccessionHistory whose collections are already empty lists
            // before any pair is applied.
            SuccessionHistory t = obj != null ? (SuccessionHistory)obj : new SuccessionHistory();

            // Pairs are applied in order, so a repeated name keeps its last value. A null for Id
            // or PlotMeasurementId throws when unboxed to Guid, and a value of the wrong type
            // throws at its cast.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        t.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        t.Comments = (string)nameValue.Value;
                        break;
                    case "NaturalDisturbances":
                        // Assigning a collection replaces the list from the constructor rather
                        // than merging into it, and a null value leaves the property null.
                        t.NaturalDisturbances = (ICollection<NaturalDisturbance>)nameValue.Value;
                        break;
                    case "PlotTreeTreatments":
                        t.PlotTreeTreatments = (ICollection<PlotTreeTreatment>)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        t.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        t.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    case "StandStructure":
                        t.StandStructure = (string)nameValue.Value;
                        break;
                    case "SuccessionStage":
                        t.SuccessionStage = (string)nameValue.Value;
                        break;
                    case "TreeCoverOrigins":
                        t.TreeCoverOrigins = (ICollection<TreeCoverOrigin>)nameValue.Value;
                        break;
                    case "WetlandClass":
                        t.WetlandClass = (string)nameValue.Value;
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
