/*
 * Defines a serializable, entity-mapped record holding a BEC site series and its percentage, soil
 * moisture and nutrient regime codes, a land cover classification id and a description location
 * code. It links to its parent through both a SiteEcosystemDescription object and a required
 * SiteEcosystemDescriptionId Guid. Writes go through the inherited Set or SetObject helper, and
 * reads return the backing field. GetProxy casts the object and hands the name to NewMethod, whose
 * switch returns the matching property.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
namespace SYDAFEN.Common.Domain.Data
{

    /// <summary>
    /// Two Table attributes are applied: SiteEcosystemDescription with 1 and
    /// SqlOperationMode.Ignore for both modes, and SiteEcosystemLocation with 2 and no modes given.
    /// </summary>
    [System.Serializable()]
    [EntityMap("SiteEcosystemLocation")]
    [Table("SiteEcosystemDescription", 1, SqlOperationMode.Ignore, SqlOperationMode.Ignore)]
    [Table("SiteEcosystemLocation", 2)]
    public class SiteEcosystemLocation : IdSelfTracking
    {
        private string _becSiteSeries;
        private Guid _landCoverClassificationId;
        private string _siteDescriptionLocation;
        private SiteEcosystemDescription _siteEcosystemDescription;
        private Guid _siteEcosystemDescriptionId;
        private int? _siteSeriesPercentage;
        private string _soilMoistureRegime;
        private string _soilNutrientRegime;


        [EntityMap]
        public string BecSiteSeries
        {
            get { return _becSiteSeries; }
            set { Set(() => BecSiteSeries, value, ref _becSiteSeries); }
        }


        /// <summary>
        /// A non-nullable Guid, so an unset classification reads as Guid.Empty rather than null,
        /// even though its value comes from the LandCoverClassification lookup.
        /// </summary>
        [EntityMap]
        [LookupSource("LandCoverClassification")]
        public Guid LandCoverClassificationId
        {
            get { return _landCoverClassificationId; }
            set { Set(() => LandCoverClassificationId, value, ref _landCoverClassificationId); }
        }


        [LookupSource("SiteDescriptionLocation")]
        [EntityMap]
        public string SiteDescriptionLocation
        {
            get { return _siteDescriptionLocation; }
            set { Set(() => SiteDescriptionLocation, value, ref _siteDescriptionLocation); }
        }


        public SiteEcosystemDescription SiteEcosystemDescription
        {
            get { return _siteEcosystemDescription; }
            set { SetObject(() => SiteEcosystemDescription, value, ref _siteEcosystemDescription); }
        }


        /// <summary>
        /// Unlike the nullable keys on ReferenceFeature, this parent key is a plain Guid and
        /// defaults to Guid.Empty.
        /// </summary>
        [EntityMap]
        public Guid SiteEcosystemDescriptionId
        {
            get { return _siteEcosystemDescriptionId; }
            set { Set(() => SiteEcosystemDescriptionId, value, ref _siteEcosystemDescriptionId); }
        }


        /// <summary>
        /// Nullable, so a missing percentage is null; no range is enforced here, and any int value
        /// is stored as given.
        /// </summary>
        [EntityMap]
        public int? SiteSeriesPercentage
        {
            get { return _siteSeriesPercentage; }
            set { Set(() => SiteSeriesPercentage, value, ref _siteSeriesPercentage); }
        }


        [EntityMap]
        [LookupSource("SoilMoistureRegime")]
        public string SoilMoistureRegime
        {
            get { return _soilMoistureRegime; }
            set { Set(() => SoilMoistureRegime, value, ref _soilMoistureRegime); }
        }


        [EntityMap]
        [LookupSource("SoilNutrientRegime")]
        public string SoilNutrientRegime
        {
            get { return _soilNutrientRegime; }
            set { Set(() => SoilNutrientRegime, value, ref _soilNutrientRegime); }
        }


        /// <summary>
        /// Returns null for a null obj. Otherwise it casts, which throws InvalidCastException for
        /// another type, and delegates the lookup to NewMethod with result still null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (SiteEcosystemLocation)obj;
                result = NewMethod(name, result, entity);
            }
            return result;
        }

        /// <summary>
        /// Returns the named property's value boxed as object, overwriting the passed-in result on
        /// a match; for example, SiteSeriesPercentage 40 returns a boxed 40. On an unknown name it
        /// calls ProxyData.GetProxyOutOfRange, and if that returns, it gives back the result
        /// argument unchanged, which is null from GetProxy. A property holding null also returns
        /// null, so the result alone cannot tell that case apart from an unknown name.
        /// </summary>
        private static object NewMethod(string name, object result, SiteEcosystemLocation entity)
        {
            switch (name)
            {
                case "Id":
                    result = entity.Id;
                    break;
                case "BecSiteSeries":
                    result = entity.BecSiteSeries;
                    break;
                case "LandCoverClassificationId":
                    result = entity.LandCoverClassificationId;
                    break;
                case "SiteDescriptionLocation":
                    result = entity.SiteDescriptionLocation;
                    break;
                case "SiteEcosystemDescription":
                    result = entity.SiteEcosystemDescription;
                    break;
                case "SiteEcosystemDescriptionId":
                    result = entity.SiteEcosystemDescriptionId;
                    break;
                case "SiteSeriesPercentage":
                    result = entity.SiteSeriesPercentage;
                    break;
                case "SoilMoistureRegime":
                    result = entity.SoilMoistureRegime;
                    break;
                case "SoilNutrientRegime":
                    result = entity.SoilNutrientRegime;
                    break;
                default:
                    ProxyData.GetProxyOutOfRange(name, entity);
                    break;
            }
            return result;
        }
    }
}
