/*
 * Describes a calibration call record for the ORM and converts it to and from stored data in three
 * ways. Map fills the scalar properties from a positional query row. It starts at the index the
 * base class returns and hands the next index back to any caller that reads further columns.
 * ORM_GetProxy reads one property by name, and ORM_SetProxy writes properties from name and value
 * pairs, creating a new call when given null. Both proxies handle the same names, and a name in
 * neither goes to the ProxyData out-of-range handlers.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// A survey calibration call tied to one site visit through SiteVisitId. Most fields are
    /// nullable because a call may leave them blank.
    /// </summary>
    [Serializable]
    [Entity]
    class CalibrationCall : EntityData
    {
        /// <summary>
        /// The ocular layer and non-vegetated cover lists start out empty so a new call never has
        /// null collections.
        /// </summary>
        public CalibrationCall()
        {
            // Map reads no column for either collection, so after Map they still hold whatever
            // list they had, which is empty for a new call.
            OcularLayers = new List<OcularLayer>();
            NonVegetatedCovers = new List<NonVegetatedCover>();
        }

        /// <summary>
        /// Map reads this first after the base columns. A boxed double in that slot makes the
        /// float? unboxing cast throw, so the column type must match exactly.
        /// </summary>
        [Field]
        public float? BasalAreaFactor { get; set; }

        [Field]
        public int? BryoidCoverPercent { get; set; }

        [Field]
        public string CallIdentifier { get; set; }

        [Field]
        public int? DeadStemsPerHectare { get; set; }

        [Field]
        public int? HerbCoverPercent { get; set; }

        /// <summary>
        /// The Length values limit lookup codes to one or two characters, and LookupSource names
        /// the list each code comes from.
        /// </summary>
        [LookupSource("HerbCoverType")]
        [Field(Length = 2)]
        public string HerbCoverType { get; set; }

        /// <summary>
        /// These lookup codes are stored as plain strings. Neither Map nor the set proxy checks
        /// them against the Length or the lookup list.
        /// </summary>
        [LookupSource("LandCoverClass")]
        [Field(Length = 2)]
        public string LandCoverClass { get; set; }

        [LookupSource("ModifyingProcess")]
        [Field(Length = 1)]
        public string ModifyingProcess { get; set; }

        [Field]
        public int? NonVegetatedCoverPercent { get; set; }

        /// <summary>
        /// Map reads no Reference property in this class, so this and the other references are only
        /// filled through the set proxy or other code.
        /// </summary>
        [Reference]
        public ICollection<NonVegetatedCover> NonVegetatedCovers { get; set; }

        [Field]
        public int? NumberOfTreePlots { get; set; }

        /// <summary>
        /// The set proxy replaces this collection outright. A null value passed through it leaves
        /// the call with no list at all, unlike a freshly built call.
        /// </summary>
        [Reference]
        public ICollection<OcularLayer> OcularLayers { get; set; }

        [Field]
        public int? ShrubCrownClosurePercent { get; set; }

        [Field]
        public float? ShrubHeight { get; set; }

        /// <summary>
        /// This field takes its codes from the SitePositionMeso list.
        /// </summary>
        [LookupSource("SitePositionMeso")]
        [Field(Length = 1)]
        public string SitePositionMeso { get; set; }

        /// <summary>
        /// SiteVisit is a reference loaded apart from this record. Only SiteVisitId is read from
        /// this row by Map.
        /// </summary>
        [Reference]
        public SiteVisit SiteVisit { get; set; }

        /// <summary>
        /// The set proxy also unboxes this as a plain Guid, so a null value for SiteVisitId throws
        /// there as well as in Map.
        /// </summary>
        [Field]
        public Guid SiteVisitId { get; set; }

        [LookupSource("SoilMoistureRegime")]        
        [Field(Length = 1)]
        public string SoilMoistureRegime { get; set; }

        [LookupSource("SoilNutrientRegime")]
        [Field(Length = 1)]
        public string SoilNutrientRegime { get; set; }

        [LookupSource("SurfaceExpression")]
        [Field(Length = 1)]
        public string SurfaceExpression { get; set; }

        /// <summary>
        /// Like BasalAreaFactor, this float? is read through an exact-type unboxing cast in both
        /// Map and the set proxy.
        /// </summary>
        [Field]
        public float? TotalBasalArea { get; set; }

        [Field]
        public int? TotalDensity { get; set; }

        //============================================================================
        //	Protected Methods
        //============================================================================
        #region Protected Methods

        public override int Map(object[] results)
        {
            // These columns follow the ones read by the base class, starting at the index it
            // returns.
            var i = base.Map(results);

            // The read order is alphabetical by property name and must match the column order the
            // query returns. Reordering either side shifts every later value.
            BasalAreaFactor = (float?)results[i++].DbNullable();
            // Each integer column must arrive as a boxed int. A long or short value fails the int?
            // cast even when it fits.
            BryoidCoverPercent = (int?)results[i++].DbNullable();
            CallIdentifier = (string)results[i++].DbNullable();
            DeadStemsPerHectare = (int?)results[i++].DbNullable();
            HerbCoverPercent = (int?)results[i++].DbNullable();
            // The code comes back as stored. Map does not trim it or check it against the
            // two-character Length.
            HerbCoverType = (string)results[i++].DbNullable();
            LandCoverClass = (string)results[i++].DbNullable();
            ModifyingProcess = (string)results[i++].DbNullable();
            NonVegetatedCoverPercent = (int?)results[i++].DbNullable();
            NumberOfTreePlots = (int?)results[i++].DbNullable();
            ShrubCrownClosurePercent = (int?)results[i++].DbNullable();
            ShrubHeight = (float?)results[i++].DbNullable();
            SitePositionMeso = (string)results[i++].DbNullable();
            // SiteVisitId is the only column here read without a null conversion, so a null
            // foreign key fails the cast.
            SiteVisitId = (Guid)results[i++];
            SoilMoistureRegime = (string)results[i++].DbNullable();
            SoilNutrientRegime = (string)results[i++].DbNullable();
            SurfaceExpression = (string)results[i++].DbNullable();
            TotalBasalArea = (float?)results[i++].DbNullable();
            TotalDensity = (int?)results[i++].DbNullable();

            // Returns the base count plus the 19 columns read here. If the base returns 3,
            // BasalAreaFactor comes from results[3], TotalDensity from results[21], and 22 is
            // returned.
            return i;
        }

        #endregion

        #region ORM Boilerplate

        //	Any changes to this section go at your own risk!
        //	Any changes not made within this area WILL BE LOST!
        //	Do not modify!

        //	Proxy Methods For Get and Set
        //----------------------------------------------------------------------------
        #region Proxy Methods

        private static object ORM_GetProxy(object obj, string name)
        {
            // Stays null for a null object, so a caller cannot tell a null entity from a property
            // that holds null.
            object value = null;

            if (obj != null)
            {
                // The cast throws when obj is some other type, rather than yielding null.
                var entity = (CalibrationCall)obj;
                // The cases are not in strict alphabetical order, since OcularLayers comes before
                // ModifyingProcess. A new property still needs its own case in both proxies.
                switch (name)
                {
                    // Id is not declared in this class but is still answered here, ahead of the
                    // class's own properties.
                    case "Id":
                        value = entity.Id;
                        break;
                    case "BasalAreaFactor":
                        value = entity.BasalAreaFactor;
                        break;
                    case "BryoidCoverPercent":
                        value = entity.BryoidCoverPercent;
                        break;
                    case "CallIdentifier":
                        value = entity.CallIdentifier;
                        break;
                    case "DeadStemsPerHectare":
                        value = entity.DeadStemsPerHectare;
                        break;
                    case "HerbCoverPercent":
                        value = entity.HerbCoverPercent;
                        break;
                    case "HerbCoverType":
                        value = entity.HerbCoverType;
                        break;
                    case "LandCoverClass":
                        value = entity.LandCoverClass;
                        break;
                    case "OcularLayers":
                        value = entity.OcularLayers;
                        break;
                    case "ModifyingProcess":
                        value = entity.ModifyingProcess;
                        break;
                    case "NonVegetatedCoverPercent":
                        value = entity.NonVegetatedCoverPercent;
                        break;
                    case "NonVegetatedCovers":
                        value = entity.NonVegetatedCovers;
                        break;
                    case "NumberOfTreePlots":
                        value = entity.NumberOfTreePlots;
                        break;
                    case "ShrubCrownClosurePercent":
                        value = entity.ShrubCrownClosurePercent;
                        break;
                    case "ShrubHeight":
                        value = entity.ShrubHeight;
                        break;
                    case "SitePositionMeso":
                        value = entity.SitePositionMeso;
                        break;
                    // SiteVisit returns the referenced object and SiteVisitId the key. Reading one
                    // says nothing about whether the other is set or matches.
                    case "SiteVisit":
                        value = entity.SiteVisit;
                        break;
                    case "SiteVisitId":
                        value = entity.SiteVisitId;
                        break;
                    case "SoilMoistureRegime":
                        value = entity.SoilMoistureRegime;
                        break;
                    case "SoilNutrientRegime":
                        value = entity.SoilNutrientRegime;
                        break;
                    case "SurfaceExpression":
                        value = entity.SurfaceExpression;
                        break;
                    case "TotalBasalArea":
                        value = entity.TotalBasalArea;
                        break;
                    case "TotalDensity":
                        value = entity.TotalDensity;
                        break;
                    default:
                        // The handler's result is not used, so an unknown name yields null here
                        // unless the handler throws.
                        global::SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return value;
        }

        /// <summary>
        /// Pairs are applied in the order given, so a name repeated in nameValues ends with its
        /// last value.
        /// </summary>
        private static object ORM_SetProxy(object obj, IEnumerable<global::SYDAFEN.Common.Utility.BaseClass.NameValue> nameValues)
        {
            // A null target makes a new CalibrationCall to fill in from the name and value pairs.
            var entity = obj == null ? new CalibrationCall() : (CalibrationCall)obj;

            // A pair that fails its cast throws out of the loop. The pairs before it stay applied
            // to the entity, so a failed call can leave a partly updated object.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        // Id and SiteVisitId unbox to a non-nullable Guid, so a null value for
                        // either of them throws.
                        entity.Id = (System.Guid)nameValue.Value;
                        break;
                    case "BasalAreaFactor":
                        // The nullable casts accept null or a boxed value of the exact type. A
                        // double passed for a float property throws.
                        entity.BasalAreaFactor = (float?)nameValue.Value;
                        break;
                    case "BryoidCoverPercent":
                        entity.BryoidCoverPercent = (int?)nameValue.Value;
                        break;
                    case "CallIdentifier":
                        entity.CallIdentifier = (string)nameValue.Value;
                        break;
                    case "DeadStemsPerHectare":
                        entity.DeadStemsPerHectare = (int?)nameValue.Value;
                        break;
                    case "HerbCoverPercent":
                        entity.HerbCoverPercent = (int?)nameValue.Value;
                        break;
                    case "HerbCoverType":
                        entity.HerbCoverType = (string)nameValue.Value;
                        break;
                    case "LandCoverClass":
                        entity.LandCoverClass = (string)nameValue.Value;
                        break;
                    case "OcularLayers":
                        entity.OcularLayers = (ICollection<OcularLayer>)nameValue.Value;
                        break;
                    case "ModifyingProcess":
                        entity.ModifyingProcess = (string)nameValue.Value;
                        break;
                    case "NonVegetatedCoverPercent":
                        entity.NonVegetatedCoverPercent = (int?)nameValue.Value;
                        break;
                    case "NonVegetatedCovers":
                        entity.NonVegetatedCovers = (ICollection<NonVegetatedCover>)nameValue.Value;
                        break;
                    case "NumberOfTreePlots":
                        entity.NumberOfTreePlots = (int?)nameValue.Value;
                        break;
                    case "ShrubCrownClosurePercent":
                        entity.ShrubCrownClosurePercent = (int?)nameValue.Value;
                        break;
                    case "ShrubHeight":
                        entity.ShrubHeight = (float?)nameValue.Value;
                        break;
                    case "SitePositionMeso":
                        entity.SitePositionMeso = (string)nameValue.Value;
                        break;
                    case "SiteVisit":
                        // Setting SiteVisit does not change SiteVisitId. Each needs its own pair
                        // to stay in step.
                        entity.SiteVisit = (SiteVisit)nameValue.Value;
                        break;
                    case "SiteVisitId":
                        entity.SiteVisitId = (System.Guid)nameValue.Value;
                        break;
                    case "SoilMoistureRegime":
                        entity.SoilMoistureRegime = (string)nameValue.Value;
                        break;
                    case "SoilNutrientRegime":
                        entity.SoilNutrientRegime = (string)nameValue.Value;
                        break;
                    case "SurfaceExpression":
                        entity.SurfaceExpression = (string)nameValue.Value;
                        break;
                    case "TotalBasalArea":
                        entity.TotalBasalArea = (float?)nameValue.Value;
                        break;
                    case "TotalDensity":
                        entity.TotalDensity = (int?)nameValue.Value;
                        break;
                    default:
                        // Unknown names go to the ProxyData handler, and the loop moves on to the
                        // next pair unless that handler throws.
                        global::SYDAFEN.Common.Utility.BaseClass.ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            // Returns the passed object itself when one was given, or the newly built call when
            // obj was null.
            return entity;
        }

        #endregion

        #endregion
    }
}
