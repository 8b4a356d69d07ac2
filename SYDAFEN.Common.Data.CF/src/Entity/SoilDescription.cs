/*
 * Represents one soil horizon description belonging to a soil feature assessment: coarse fragment
 * percentages, depth, horizon number and text, an organic flag, color and texture. Map copies
 * these from a positional result row, in a fixed order, after the base class's columns. The two
 * static proxy methods get or set any property by name, and the setter creates a new instance when
 * given null. Among the properties declared here, only IsOrganic and SoilFeatureAssessmentId
 * cannot hold null, so an unrecorded measurement stays null rather than reading as zero.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel;
using SYDAFEN.Common.ORM.Attribute;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// It declares no constructor because it owns no collections; its one reference,
    /// SoilFeatureAssessment, starts null until the setter proxy or a caller assigns it.
    /// </summary>
    [EntityAttribute]
    internal class SoilDescription : EntityData
    {
        [Field]
        public int? CoarseFragmentsCobblePercent { get; set; }

        [Field]
        public int? CoarseFragmentsGravelPercent { get; set; }

        [Field]
        public int? CoarseFragmentsPercent { get; set; }

        [Field]
        public int? CoarseFragmentsStonePercent { get; set; }

        [Field]
        public float? Depth { get; set; }

        [Field]
        public int? Horizon { get; set; }

        [Field]
        public string HorizonDescription { get; set; }

        [Field]
        public bool IsOrganic { get; set; }

        [Field]
        public string SoilColor { get; set; }

        [Reference]
        public SoilFeatureAssessment SoilFeatureAssessment { get; set; }

        [Field(Ordinal = 0)]
        public Guid SoilFeatureAssessmentId { get; set; }

        [LookupSource("SoilTexture")]
        [Field(Length = 10)]
        public string SoilTexture { get; set; }

        public override int Map(object[] results)
        {
            // base.Map returns the index of the first column this class owns, and each of the
            // eleven reads below advances it by one. If base.Map returned 2, SoilTexture is
            // results[12] and 13 is returned for the caller.
            int i = base.Map(results);

            // The Guid and IsOrganic are unboxed without DbNullable, so their columns must hold
            // values. Every other column passes through DbNullable into a nullable or string
            // property.
            SoilFeatureAssessmentId = (Guid)results[i++];
            CoarseFragmentsCobblePercent = (int?)results[i++].DbNullable();
            CoarseFragmentsGravelPercent = (int?)results[i++].DbNullable();
            CoarseFragmentsPercent = (int?)results[i++].DbNullable();
            CoarseFragmentsStonePercent = (int?)results[i++].DbNullable();
            Depth = (float?)results[i++].DbNullable();
            Horizon = (int?)results[i++].DbNullable();
            HorizonDescription = (string)results[i++].DbNullable();
            IsOrganic = (bool)results[i++];
            SoilColor = (string)results[i++].DbNullable();
            SoilTexture = (string)results[i++].DbNullable();

            return i;
        }

        /// <summary>
        /// Returns null for a null obj; otherwise it returns the named property boxed as object, so
        /// an empty int? or float? comes back as a plain null. Unknown names go to
        /// ProxyData.GetProxyOutOfRange, and null is returned if that call returns.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                SoilDescription t = (SoilDescription)obj;
                switch (name)
                {
                    case "Id":
                        value = t.Id;
                        break;
                    case "CoarseFragmentsCobblePercent":
                        value = t.CoarseFragmentsCobblePercent;
                        break;
                    case "CoarseFragmentsGravelPercent":
                        value = t.CoarseFragmentsGravelPercent;
                        break;
                    case "CoarseFragmentsPercent":
                        value = t.CoarseFragmentsPercent;
                        break;
                    case "CoarseFragmentsStonePercent":
                        value = t.CoarseFragmentsStonePercent;
                        break;
                    case "Depth":
                        value = t.Depth;
                        break;
                    case "Horizon":
                        value = t.Horizon;
                        break;
                    case "HorizonDescription":
                        value = t.HorizonDescription;
                        break;
                    case "IsOrganic":
                        value = t.IsOrganic;
                        break;
                    // The reference is returned as-is, so changes made through it affect the
                    // linked assessment object itself.
                    case "SoilFeatureAssessment":
                        value = t.SoilFeatureAssessment;
                        break;
                    case "SoilFeatureAssessmentId":
                        value = t.SoilFeatureAssessmentId;
                        break;
                    case "SoilColor":
                        value = t.SoilColor;
                        break;
                    case "SoilTexture":
                        value = t.SoilTexture;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, t);
                        break;
                }
            }

            return value;
        }

        private static SoilDescription ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj makes a new SoilDescription, so this can build an entity from name/value
            // pairs alone.
            SoilDescription t = obj != null ? (SoilDescription)obj : new SoilDescription();

            // Pairs apply in enumeration order, so a repeated name keeps its last value.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        t.Id = (Guid)nameValue.Value;
                        break;
                    case "CoarseFragmentsCobblePercent":
                        t.CoarseFragmentsCobblePercent = (int?)nameValue.Value;
                        break;
                    case "CoarseFragmentsGravelPercent":
                        t.CoarseFragmentsGravelPercent = (int?)nameValue.Value;
                        break;
                    case "CoarseFragmentsPercent":
                        t.CoarseFragmentsPercent = (int?)nameValue.Value;
                        break;
                    case "CoarseFragmentsStonePercent":
                        t.CoarseFragmentsStonePercent = (int?)nameValue.Value;
                        break;
                    case "Depth":
                        // Depth needs a boxed float or null; a boxed double makes this unboxing
                        // cast throw, because unboxing requires the exact underlying type.
                        t.Depth = (float?)nameValue.Value;
                        break;
                    case "Horizon":
                        t.Horizon = (int?)nameValue.Value;
                        break;
                    case "HorizonDescription":
                        t.HorizonDescription = (string)nameValue.Value;
                        break;
                    case "IsOrganic":
                        // IsOrganic and the two Guid properties cannot take null: unboxing null
                        // into them throws. The nullable and string cases accept null.
                        t.IsOrganic = (bool)nameValue.Value;
                        break;
                    case "SoilFeatureAssessment":
                        t.SoilFeatureAssessment = (SoilFeatureAssessment)nameValue.Value;
                        break;
                    case "SoilFeatureAssessmentId":
                        t.SoilFeatureAssessmentId = (Guid)nameValue.Value;
                        break;
                    case "SoilColor":
                        t.SoilColor = (string)nameValue.Value;
                        break;
                    case "SoilTexture":
                        t.SoilTexture = (string)nameValue.Value;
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
