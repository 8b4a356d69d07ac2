/*
 * Maps a Site domain entity to a GroundCallProject view model and back, copying the project fields
 * and converting the crew list through Mapper, which in turn uses the crew member mapping for each
 * member. Both directions then stamp every mapped crew member with the site's Id, so each member's
 * SiteId matches its owner whatever the source held.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Mappings
{
	public class SiteGroundCallProjectMapping : ObjectMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				return new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{new MapKey(typeof(Site), typeof(GroundCallProject)), DomainToViewModel},
					{new MapKey(typeof(GroundCallProject), typeof(Site)), ViewModelToDomain}
				};
			}
		}

		public void DomainToViewModel(object domain, object viewModel)
		{
			var source = (Site) domain;
			var target = (GroundCallProject) viewModel;

			target.CrewMembers = Mapper.Map<List<GroundCallCrewMember>>(source.CrewMembers);
			// Runs after the list is built, so it overrides the SiteId each crew member received
			// from its own mapping.
			target.CrewMembers.ForEach(cm => cm.SiteId = source.Id);
			target.EndDate = source.EndDate;
			target.FiscalStartYear = source.FiscalStartYear;
			target.MeasurementStatus = source.MeasurementStatus;
			target.ProjectBusinessProgram = source.ProjectBusinessProgram;
			target.ProjectComments = source.ProjectComments;
			target.ProjectDescriptor = source.ProjectDescriptor;
			target.ProjectId = source.ProjectId;
			target.ProjectName = source.ProjectName;
			target.ProjectNumber = source.ProjectNumber;
			target.ProjectStartDate = source.ProjectStartDate;
			target.ProjectStatus = source.ProjectStatus;
			target.RegionalProjectNumber = source.RegionalProjectNumber;
		}

		public void ViewModelToDomain(object viewModel, object domain)
		{
			var source = (GroundCallProject) viewModel;
			var target = (Site) domain;

			target.CrewMembers = Mapper.Map<IIdSelfTrackingCollection<CrewMember>>(source.CrewMembers);
			// target.Id is the Id the Site already had, because this method never copies an Id
			// from the project; SampleSiteId below takes the same value.
			target.CrewMembers.ForEach(cm => cm.SiteId = target.Id);
			target.EndDate = source.EndDate;
			target.FiscalStartYear = source.FiscalStartYear;
			target.MeasurementStatus = source.MeasurementStatus;
			target.ProjectBusinessProgram = source.ProjectBusinessProgram;
			target.ProjectComments = source.ProjectComments;
			target.ProjectDescriptor = source.ProjectDescriptor;
			target.ProjectId = source.ProjectId;
			target.ProjectName = source.ProjectName;
			target.ProjectNumber = source.ProjectNumber;
			target.ProjectStartDate = source.ProjectStartDate;
			target.ProjectStatus = source.ProjectStatus;
			target.RegionalProjectNumber = source.RegionalProjectNumber;
			// Fields the view model does not carry get fixed values; ProjectBusinessProgram is
			// assigned again here, after the copy above, so the copied value is replaced.
			target.IsSuitableForRemeasurement = true;
			target.ProjectBusinessProgram = "VRI FC";
			target.SampleSelectionMethodology = "BIASED";
			target.SampleSiteId = target.Id;
		}
	}
}
