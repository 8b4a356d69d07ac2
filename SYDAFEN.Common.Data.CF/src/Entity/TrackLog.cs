/*
 * Declares two persisted entities, each filling itself from a result row after the base entity's
 * columns. TrackLog ties a site to a GPS file and carries a uniqueness rule over that pair of ids.
 * PlotCorner holds optional azimuth, distance and number values for a plot measurement.
 */
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    [UniqueAttribute("SiteId", "GpsFileId")]
    class TrackLog : EntityData
    {
        #region Properties

        [ReferenceAttribute]
        public GpsFile GpsFile { get; set; }
        [Field(Ordinal = 2)]
        public Guid GpsFileId { get; set; }
        [ReferenceAttribute(false)]
        public Site Site { get; set; }
        [Field(Ordinal = 1)]
        public Guid SiteId { get; set; }
        #endregion

        #region Methods

        #region Public

        public override int Map(object[] results)
        {
            int count = base.Map(results);

            // Read order matches the Ordinal values, SiteId (1) then GpsFileId (2), so the row's
            // columns must come in that order.
            SiteId = (Guid)results[count++];
            GpsFileId = (Guid)results[count++];
            return count;
        }
        #endregion

        #endregion

    }

    [EntityAttribute]
    class PlotCorner : EntityData
    {
        #region Properties

        [Field]
        public int? Azimuth { get; set; }
        [Field]
        public float? Distance { get; set; }
        [Field]
        public int? Number { get; set; }
        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }
        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        #endregion

        #region Methods

        #region Public

        public override int Map(object[] results)
        {
            int count = base.Map(results);
            // The required foreign key comes first and is cast directly, while the three optional
            // values pass through DbNullable before their nullable casts.
            PlotMeasurementId = (Guid) results[count++];
            Azimuth = (int?)results[count++].DbNullable();
            Distance = (float?)results[count++].DbNullable();
            Number = (int?)results[count++].DbNullable();
            return count;
        }
        #endregion

        #endregion
    }
}
