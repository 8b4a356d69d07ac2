/*
 * Copies a TreeMeasurement to and from its VriTreeMeasurement transfer form, filling a target the
 * caller has already created, with one converter per direction in Mappings. Yes/no flags are
 * nullable booleans on the transfer side and strings on the domain side. Child log assessments are
 * mapped through Mapper and stamped with the parent's key.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using dto = SYDAFEN.BaseStation.DataTransfer.Object;
using rdo = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
	public class VriTreeMeasurementMapping : ObjectMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				return new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{new MapKey(typeof (rdo.TreeMeasurement), typeof (dto.VriTreeMeasurement)), DomainToDataTransfer},
					{new MapKey(typeof (dto.VriTreeMeasurement), typeof (rdo.TreeMeasurement)), DataTransferToDomain}
				};
			}
		}

		public void DataTransferToDomain(Object dataTransfer,
			Object domain)
		{
			var plotTreeVri = (dto.VriTreeMeasurement) dataTransfer;
			var plotTree = (rdo.TreeMeasurement) domain;
			plotTree.BarkRetention = plotTreeVri.BarkRetentionCode;
			plotTree.CrownCondition = plotTreeVri.CrownConditionCode;
			// Logs are sorted by LogNumber before mapping, so the domain collection comes out in
			// log order whatever order the transfer list used; each is then linked through
			// plotTree.Id, which must already be set.
			plotTree.LogAssessments = Mapper.Map<IIdSelfTrackingCollection<LogAssessment>>(plotTreeVri.LogAssessments.OrderBy(la => la.LogNumber).ToList());
			plotTree.LogAssessments.ForEach(la => la.TreeMeasurementId = plotTree.Id);
			// A null flag stays null; true becomes "Y" and false becomes "N".
			plotTree.IsSuitableForAge = plotTreeVri.SuitableForAgeInd == null ? null : (plotTreeVri.SuitableForAgeInd.Value ? "Y" : "N");
			plotTree.IsSuitableForSiteIndex = plotTreeVri.SuitableForSiteIndexInd == null ? null : (plotTreeVri.SuitableForSiteIndexInd.Value ? "Y" : "N");
			plotTree.VriTreeMeasurementId = plotTreeVri.VriTreeMeasurementGuid;
			plotTree.WalkthroughTree = plotTreeVri.CmiWalkthroughCode;
			plotTree.WoodCondition = plotTreeVri.WoodConditionCode;
		}

		public void DomainToDataTransfer(Object domain,
			Object dataTransfer)
		{
			var plotTree = (TreeMeasurement) domain;
			var plotTreeVri = (dto.VriTreeMeasurement) dataTransfer;

			plotTreeVri.BarkRetentionCode = plotTree.BarkRetention.EmptyAsNull();

			plotTreeVri.CrownConditionCode = plotTree.CrownCondition.EmptyAsNull();

			plotTreeVri.LogAssessments = Mapper.Map<ICollection<dto.LogAssessment>>(plotTree.LogAssessments);
			plotTreeVri.LogAssessments.ForEach(la => la.VriTreeMeasurementGuid = plotTree.VriTreeMeasurementId.Value);

			// A null or blank domain string becomes null; any other value is judged by IsYes.
			plotTreeVri.SuitableForAgeInd = !plotTree.IsSuitableForAge.IsNullOrWhiteSpace() ? plotTree.IsSuitableForAge.IsYes() : (bool?) null;
			plotTreeVri.SuitableForSiteIndexInd = !plotTree.IsSuitableForSiteIndex.IsNullOrWhiteSpace() ? plotTree.IsSuitableForSiteIndex.IsYes() : (bool?) null;
			plotTreeVri.VriTreeMeasurementGuid = plotTree.VriTreeMeasurementId.Value;
			// Both ids must hold values here or .Value throws; TreeMeasurementGuid has no matching
			// assignment in the inbound direction.
			plotTreeVri.TreeMeasurementGuid = plotTree.TreeMeasurementId.Value;
			// A walkthrough code equal to StringConstants.DOES_NOT_APPLY is sent as null; any
			// other value passes through EmptyAsNull.
			plotTreeVri.CmiWalkthroughCode = (plotTree.WalkthroughTree != StringConstants.DOES_NOT_APPLY) ? plotTree.WalkthroughTree.EmptyAsNull() : null;
			plotTreeVri.WoodConditionCode = plotTree.WoodCondition.EmptyAsNull();
		}
	}
}
