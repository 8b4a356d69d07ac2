/*
 * Builds, at construction, a map from each type in the executing assembly's
 * SYDAFEN.BaseStation.DataTransfer.Object namespace to the names of its properties marked with
 * GroundCallExportExcludeAttribute. Every property this resolver creates then checks that map when
 * it is serialized. A marked property is left out only while the shared global's
 * ExportingGroundCallJson flag is true at that moment, so the same resolver gives full output
 * otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYDAFEN.BaseStation.DataTransfer.Converter;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace SYDAFEN.BaseStation.DataTransfer.Contract
{
    public class GroundCallJsonContractResolver : DefaultContractResolver, IGroundCallJsonContractResolver
    {
        private readonly Dictionary<System.Type, List<string>> _gcTypePropertiesShouldNotSerialize;

        private readonly IGlobal _global;

        #region Constructor
        public GroundCallJsonContractResolver(IGlobal global)
        {
            _global = global;

            _gcTypePropertiesShouldNotSerialize = new Dictionary<System.Type, List<string>>();
            var gcShouldNotSerializeAttributeType = typeof(GroundCallExportExcludeAttribute);
            // A type gets an entry only if it has at least one marked property, so a missing key
            // means nothing on that type is excluded.
            System.Reflection.Assembly.GetExecutingAssembly().GetTypes().Where(type => type.Namespace == "SYDAFEN.BaseStation.DataTransfer.Object").ForEach(type =>
            {
                var propertyInfos = type.GetProperties().Where(propertyInfo => propertyInfo.GetCustomAttribute(gcShouldNotSerializeAttributeType) != null);
                if (propertyInfos.Any())
                {
                    _gcTypePropertiesShouldNotSerialize.Add(type, propertyInfos.Select(propInfo => propInfo.Name).ToList());
                }
            });
        }
        #endregion

        #region Overrides
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            // The flag is read inside the delegate on each serialization, not when the contract is
            // built, so a cached contract still follows later changes to ExportingGroundCallJson.
            property.ShouldSerialize =
                instance => !_global.ExportingGroundCallJson || !_gcTypePropertiesShouldNotSerialize.ContainsKey(property.DeclaringType) ||
                            !_gcTypePropertiesShouldNotSerialize[property.DeclaringType].Contains(property.PropertyName);


            return property;
        }
        #endregion
    }
    
    /// <summary>
    /// Marks a property to be dropped from ground call JSON while exporting.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class GroundCallExportExcludeAttribute : System.Attribute
    { }
}
