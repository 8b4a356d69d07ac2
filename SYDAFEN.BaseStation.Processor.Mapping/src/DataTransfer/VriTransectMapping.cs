/*
 * Copies a Transect to and from its VriTransect transfer form field by field, filling a target the
 * caller has already created, with one converter per direction registered in Mappings. The two
 * directions are not mirror images. Inbound, only the total length passes through DoubleDecimal.
 * Outbound, the CWD, SWD and substrate observed lengths also pass through SingleDecimal, while the
 * range observed length is copied as is.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using System;
using System.Collections.Generic;
using dto = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
	public class VriTransectMapping : ObjectMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				return new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(Transect), typeof(dto.VriTransect)), DomainToDataTransfer },
					{ new MapKey(typeof(dto.VriTransect), typeof(Transect)), DataTransferToDomain }
				};
			}
		}

		public void DataTransferToDomain(Object dataTransfer, Object domain)
		{
			var sampleTransect = (dto.VriTransect) dataTransfer;
			var transect = (Transect) domain;
			transect.Azimuth = sampleTransect.Azimuth;
			transect.Comments = sampleTransect.CommentText;
			transect.CwdObservedLength = sampleTransect.CwdObservedTransectLength;
			transect.RangeObservedLength = sampleTransect.RangeObservedTransectLength;
			transect.SwdObservedLength = sampleTransect.SwdObservedTransectLength;
			transect.SubstrateObservedLength = sampleTransect.SubstrateObservedTransectLength;
			transect.SiteVisitId = sampleTransect.SampleSiteVisitGuid;
			transect.Length = sampleTransect.TransectLength.DoubleDecimal();
			transect.TransectType = sampleTransect.TransectTypeCode;
			// The domain Id is taken straight from the transfer guid, so mapping in replaces
			// whatever Id the target held.
			transect.Id = sampleTransect.VriTransectGuid;
		}

		public void DomainToDataTransfer(Object domain, Object dataTransfer)
		{
			var transect = (Transect) domain;
			var sampleTransect = (dto.VriTransect) dataTransfer;
			sampleTransect.Azimuth = transect.Azimuth;
			sampleTransect.CommentText = transect.Comments;
			sampleTransect.CwdObservedTransectLength = transect.CwdObservedLength.SingleDecimal();
			sampleTransect.RangeObservedTransectLength = transect.RangeObservedLength;
			sampleTransect.SwdObservedTransectLength = transect.SwdObservedLength.SingleDecimal();
			sampleTransect.SubstrateObservedTransectLength = transect.SubstrateObservedLength.SingleDecimal();
			sampleTransect.SampleSiteVisitGuid = transect.SiteVisitId;
			sampleTransect.TransectLength = transect.Length.DoubleDecimal();
			sampleTransect.TransectTypeCode = transect.TransectType;
			// The guid going out is the domain Id, so an inbound then outbound pass keeps the same
			// identifier.
			sampleTransect.VriTransectGuid = transect.Id;
		}
	}
}
