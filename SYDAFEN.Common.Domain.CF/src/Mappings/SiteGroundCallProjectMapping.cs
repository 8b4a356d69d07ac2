using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Extensions;

/*MetaSection0*/
/*MetaSection1*/
/*MetaSection2*/

namespace SYDAFEN.Common.Domain.Mappings {
	/// <summary>
	/// Generated.
	/// </summary>
	public class SiteGroundCallProjectMapping : ObjectMapping {
		/// <summary>
		/// Registers both directions between Site and GroundCallProject; the dictionary is rebuilt
		/// on each read using MapKeyComparer for key equality.
		/// </summary>
		public override IDictionary<MapKey, Converter> Mappings {
			get {
				var mapCfgs = new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
					{new MapKey(typeof(Site), typeof(GroundCallProject)), DomainToViewModel},
					{new MapKey(typeof(GroundCallProject), typeof(Site)), ViewModelToDomain}
				};
				return mapCfgs;
			}
		}

		/// <summary>
		/// Maps the parent source object into the target parent model.
		/// Maps the related child source objects into the parent model.
		/// </summary>
		public void DomainToViewModel(object domain, object viewModel) {
			var s = (Site) domain;
			var t = (GroundCallProject) viewModel;

			// Crew members are mapped first, then each is stamped with the site Id so the view
			// rows point back to their parent.
			t.CrewMembers = Mapper.Map<List<GroundCallCrewMember>>(s.CrewMembers);
			t.CrewMembers.ForEach(cm => cm.SiteId = s.Id);
			t.EndDate = s.EndDate;
			t.FiscalStartYear = s.FiscalStartYear;
			t.MeasurementStatus = s.MeasurementStatus;
			t.ProjectBusinessProgram = s.ProjectBusinessProgram;
			t.ProjectComments = s.ProjectComments;
			t.ProjectDescriptor = s.ProjectDescriptor;
			t.ProjectId = s.ProjectId;
			t.ProjectName = s.ProjectName;
			t.ProjectNumber = s.ProjectNumber;
			t.ProjectStartDate = s.ProjectStartDate;
			t.ProjectStatus = s.ProjectStatus;
			t.RegionalProjectNumber = s.RegionalProjectNumber;
		}

		/// <summary>
		/// Maps the parent source view model into the target parent object.
		/// Maps the related child source view models into the parent object.
		/// </summary>
		public void ViewModelToDomain(object viewModel, object domain) {
			// The project view feeds the Site; fields copied here are then partly overwritten by
			// the fixed values at the end.
			var s = (GroundCallProject) viewModel;
			var t = (Site)domain;

			t.CrewMembers = Mapper.Map<IIdSelfTrackingCollection<CrewMember>>(s.CrewMembers);
			// Uses the target Site's Id, so t.Id must already be set before mapping for crew
			// members to link correctly.
			t.CrewMembers.ForEach(cm => cm.SiteId = t.Id);
			t.EndDate = s.EndDate;
			t.FiscalStartYear = s.FiscalStartYear;
			t.MeasurementStatus = s.MeasurementStatus;
			t.ProjectBusinessProgram = s.ProjectBusinessProgram;
			t.ProjectComments = s.ProjectComments;
			t.ProjectDescriptor = s.ProjectDescriptor;
			t.ProjectId = s.ProjectId;
			t.ProjectName = s.ProjectName;
			t.ProjectNumber = s.ProjectNumber;
			t.ProjectStartDate = s.ProjectStartDate;
			t.ProjectStatus = s.ProjectStatus;
			t.RegionalProjectNumber = s.RegionalProjectNumber;

			// These assignments run after the copy, so ProjectBusinessProgram from the view is
			// always replaced by "VRI FC".
			t.IsSuitableForRemeasurement = true;
			t.ProjectBusinessProgram = "VRI FC";
			t.SampleSelectionMethodology = "BIASED";
			// The sample site points at itself through its own Id.
			t.SampleSiteId = t.Id;
		}
	}

/*MetaSection3*/
/*MetaSection4*/
} //namespace
