/*
 * Converts ocular layers to and from transfer Layer objects, writing fields into a target the
 * caller supplies. Each layer's tree species are passed to Mapper as a collection, and their types
 * match the pair that LayerTreeSpeciesMapping registers. A calibration call therefore converts
 * through CalibrationCallMapping, this class and LayerTreeSpeciesMapping in turn.
 */
using Dto = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using System;
using System.Collections.Generic;
using Domain = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer {
    public class LayerMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {

        {
            new MapKey(typeof(Domain.OcularLayer), typeof(Dto.Layer)),
            new Converter(DomainToDataTransfer)
        }, {
            new MapKey(typeof(Dto.Layer), typeof(Domain.OcularLayer)),
            new Converter(DataTransferToDomain)
        }

    };

        /// <summary>
        /// CommentText maps to Comments and LayerCode maps to Code. A null LayerCode is copied as
        /// null, and CalibrationCallMapping's export later skips such layers.
        /// </summary>
        public void DataTransferToDomain(Object dataTransfer, Object domain) {
            var source = (Dto.Layer)dataTransfer;
            var target = (Domain.OcularLayer)domain;

            target.Id = source.LayerGuid;
            target.CalibrationCallId = source.CalibrationCallGuid;
            target.Comments = source.CommentText;
            target.Density = source.Density;
            target.Code = source.LayerCode;
            target.TreeSpecies = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<Domain.OcularLayerTreeSpecies>>(source.LayerTreeSpecies);
        }
        public void DomainToDataTransfer(Object domain, Object dataTransfer) {
            var source = (Domain.OcularLayer)domain;
            var target = (Dto.Layer)dataTransfer;

            target.LayerGuid = source.Id;
            target.CalibrationCallGuid = source.CalibrationCallId;
            target.CommentText = source.Comments;
            target.Density = source.Density;
            target.LayerCode = source.Code;
            // Species are exported as they are: this method neither filters them nor sets the
            // parent layer Guid on each one.
            target.LayerTreeSpecies = Mapper.Map<ICollection<LayerTreeSpecies>>(source.TreeSpecies);
        }
    }   
}
