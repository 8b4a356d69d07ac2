/*
 * Holds the soil findings for one plot measurement, together with a collection of soil
 * descriptions, and converts between a row array and the object. Map reads PlotMeasurementId, the
 * only Ordinal field, first and then sixteen columns in alphabetical order of property name.
 * ORM_GetProxy and ORM_SetProxy get and set the same properties by string name. The constructor
 * prepares an empty SoilDescriptions list, which Map never touches. After that, the collection
 * changes through ORM_SetProxy or direct assignment.
 */
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ORM;
using SYDAFEN.Common.Utility.BaseClass; using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Utility; using SYDAFEN.Common.Domain; using SYDAFEN.Common.Data.CRUD.Read.Model;

namespace SYDAFEN.Common.Data.Entity
{
    [SYDAFEN.Common.ORM.Attribute.EntityAttribute]
    internal class SoilFeatureAssessment : CommentedEntity
    {
        /// <summary>
        /// Starting with an empty list lets code add descriptions to a new assessment without a
        /// null check. ORM_SetProxy may still replace the list with whatever collection it is
        /// given, including null.
        /// </summary>
        public SoilFeatureAssessment()
        {
            SoilDescriptions = new List<SoilDescription>();
        }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? BedrockDepth { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? CarbonatesDepth { get; set; }

        /// <summary>
        /// Apart from PlotMeasurementId, this is the only non-nullable value field. Map casts it
        /// straight to bool without DbNullable, so its column must hold a boxed bool. A new
        /// instance starts at false.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Field]
        public bool DepthIsNotApplicable { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? FrozenLayerDepth { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 10)]
        public string HumusForm { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 10)]
        public string MeasurementLocation { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? MottlesDepth { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? PitDepth { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Reference]
        public PlotMeasurement PlotMeasurement { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        /// <summary>
        /// Both surficial-material properties share the SurficialMaterial lookup and a Length of
        /// 10.
        /// </summary>
        [LookupSource("SurficialMaterial")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 10)]
        public string PredominantSurficialMaterial { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? RootRestPanDepth { get; set; }

        [LookupSource("SurficialMaterial")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 10)]
        public string SecondarySurficialMaterial { get; set; }

        /// <summary>
        /// This is the only string Field in this class without a Length value.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Field]
        public string SoilClassification { get; set; }

        /// <summary>
        /// The lookup is named SoilColour while the property is SoilColor. Both proxy switches key
        /// on the property name, SoilColor.
        /// </summary>
        [LookupSource("SoilColour")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 10)]
        public string SoilColor { get; set; }

        /// <summary>
        /// Map does not read this collection. The proxy switches list it like any scalar property,
        /// so ORM_SetProxy can replace it wholesale.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Reference]
        public ICollection<SoilDescription> SoilDescriptions { get; set; }

        [LookupSource("SoilDrainage")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 1)]
        public string SoilDrainage { get; set; }

        [LookupSource("SoilMoisture")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 1)]
        public string SoilMoisture { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? WaterTableDepth { get; set; }
        /// <summary>
        /// With k as base.Map's return, PlotMeasurementId is results[k], BedrockDepth k+1,
        /// CarbonatesDepth k+2 and DepthIsNotApplicable k+3, continuing alphabetically to
        /// WaterTableDepth at k+16, and k+17 is returned. Because Map reads by position, a new
        /// column read must sit exactly where the row supplies it, or every later property takes
        /// its neighbour's value. ORM_SetProxy updates obj in place when given one and applies
        /// pairs in order. A boxed double for a float? depth throws InvalidCastException, and null
        /// is accepted for the float?, string and collection cases but not for Guid or bool.
        /// </summary>
        public override int Map(object[] results) { var index = base.Map(results); PlotMeasurementId = (Guid)results[index++]; BedrockDepth = (float?)results[index++].DbNullable(); CarbonatesDepth = (float?)results[index++].DbNullable(); DepthIsNotApplicable = (bool)results[index++]; FrozenLayerDepth = (float?)results[index++].DbNullable(); HumusForm = (string)results[index++].DbNullable(); MeasurementLocation = (string)results[index++].DbNullable(); MottlesDepth = (float?)results[index++].DbNullable(); PitDepth = (float?)results[index++].DbNullable(); PredominantSurficialMaterial = (string)results[index++].DbNullable(); RootRestPanDepth = (float?)results[index++].DbNullable(); SecondarySurficialMaterial = (string)results[index++].DbNullable(); SoilClassification = (string)results[index++].DbNullable(); SoilColor = (string)results[index++].DbNullable(); SoilDrainage = (string)results[index++].DbNullable(); SoilMoisture = (string)results[index++].DbNullable(); WaterTableDepth = (float?)results[index++].DbNullable(); return index; } private static object ORM_GetProxy(object obj, string name) { object data = null; if(obj != null) { var entityData = (SoilFeatureAssessment)obj; switch(name) { case "Id": data = entityData.Id; break; case "Comments": data = entityData.Comments; break; case "BedrockDepth": data = entityData.BedrockDepth; break; case "CarbonatesDepth": data = entityData.CarbonatesDepth; break; case "DepthIsNotApplicable": data = entityData.DepthIsNotApplicable; break; case "FrozenLayerDepth": data = entityData.FrozenLayerDepth; break; case "HumusForm": data = entityData.HumusForm; break; case "MeasurementLocation": data = entityData.MeasurementLocation; break; case "MottlesDepth": data = entityData.MottlesDepth; break; case "PitDepth": data = entityData.PitDepth; break; case "PlotMeasurement": data = entityData.PlotMeasurement; break; case "PlotMeasurementId": data = entityData.PlotMeasurementId; break; case "PredominantSurficialMaterial": data = entityData.PredominantSurficialMaterial; break; case "RootRestPanDepth": data = entityData.RootRestPanDepth; break; case "SecondarySurficialMaterial": data = entityData.SecondarySurficialMaterial; break; case "SoilClassification": data = entityData.SoilClassification; break; case "SoilColor": data = entityData.SoilColor; break; case "SoilDescriptions": data = entityData.SoilDescriptions; break; case "SoilDrainage": data = entityData.SoilDrainage; break; case "SoilMoisture": data = entityData.SoilMoisture; break; case "WaterTableDepth": data = entityData.WaterTableDepth; break; default: ProxyData.GetProxyOutOfRange(name, entityData); break; } } return data; } private static SoilFeatureAssessment ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues) { var entityData = obj != null ? (SoilFeatureAssessment)obj : new SoilFeatureAssessment(); nameValues.ForEach(nameValue => { switch(nameValue.Name) { case "Id": entityData.Id = (System.Guid)nameValue.Value; break; case "Comments": entityData.Comments = (string)nameValue.Value; break; case "BedrockDepth": entityData.BedrockDepth = (float?)nameValue.Value; break; case "CarbonatesDepth": entityData.CarbonatesDepth = (float?)nameValue.Value; break; case "DepthIsNotApplicable": entityData.DepthIsNotApplicable = (bool)nameValue.Value; break; case "FrozenLayerDepth": entityData.FrozenLayerDepth = (float?)nameValue.Value; break; case "HumusForm": entityData.HumusForm = (string)nameValue.Value; break; case "MeasurementLocation": entityData.MeasurementLocation = (string)nameValue.Value; break; case "MottlesDepth": entityData.MottlesDepth = (float?)nameValue.Value; break; case "PitDepth": entityData.PitDepth = (float?)nameValue.Value; break; case "PlotMeasurement": entityData.PlotMeasurement = (PlotMeasurement)nameValue.Value; break; case "PlotMeasurementId": entityData.PlotMeasurementId = (System.Guid)nameValue.Value; break; case "PredominantSurficialMaterial": entityData.PredominantSurficialMaterial = (string)nameValue.Value; break; case "RootRestPanDepth": entityData.RootRestPanDepth = (float?)nameValue.Value; break; case "SecondarySurficialMaterial": entityData.SecondarySurficialMaterial = (string)nameValue.Value; break; case "SoilClassification": entityData.SoilClassification = (string)nameValue.Value; break; case "SoilColor": entityData.SoilColor = (string)nameValue.Value; break; case "SoilDescriptions": entityData.SoilDescriptions = (ICollection<SoilDescription>)nameValue.Value; break; case "SoilDrainage": entityData.SoilDrainage = (string)nameValue.Value; break; case "SoilMoisture": entityData.SoilMoisture = (string)nameValue.Value; break; case "WaterTableDepth": entityData.WaterTableDepth = (float?)nameValue.Value; break; default: ProxyData.SetProxyOutOfRange(nameValue, entityData); break; } }); return entityData; } }
}
