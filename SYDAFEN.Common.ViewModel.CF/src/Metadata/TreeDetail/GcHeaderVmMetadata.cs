/*
 * Declares field rules for the ground-call header navigation view model: call type, survey dates,
 * project, location, stem map flag, comments and crew notes. Each getter returns a new
 * PropertyMetadata that pairs a label with the view-model property it binds to.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    public class GcHeaderVmMetadata : ClassMetadata<GcHeaderNavVm>
    {
        public GcHeaderVmMetadata()
            : base("Gc Header")
        {
        }

        /// <summary>
        /// Labelled CallType but bound to SitePurpose, in at most three characters.
        /// </summary>
        public PropertyMetadata CallType
        {
            get { return new PropertyMetadata { MaxLen = 3, Name = "CallType", Property = "SitePurpose" }; }
        }

        /// <summary>
        /// Comments and NotesToCrew both allow 4000 characters. Comments sets no label.
        /// </summary>
        public PropertyMetadata Comments
        {
            get { return new PropertyMetadata { Property = "Comments", MaxLen = 4000 }; }
        }

        public PropertyMetadata EndDate
        {
            get { return new PropertyMetadata { Name = "Survey End Date", Property = "EndDate" }; }
        }

        public PropertyMetadata IsStemMapRequired
        {
            get { return new PropertyMetadata { IsNullable = false, Name = "Stem Map Required", Property = "IsStemMapRequired" }; }
        }

        public PropertyMetadata NotesToCrew
        {
            get { return new PropertyMetadata { Name = "Notes To Crew", MaxLen = 4000, Property = "NotesToCrew" }; }
        }

        /// <summary>
        /// Bound to ProjectId, not to a property named Project.
        /// </summary>
        public PropertyMetadata Project
        {
            get { return new PropertyMetadata { Name = "Project", Property = "ProjectId" }; }
        }

        /// <summary>
        /// Bound to SiCalcLocationCode and shown as Location.
        /// </summary>
        public PropertyMetadata SiCalcLocationCode
        {
            get { return new PropertyMetadata { Name = "Location", Property = "SiCalcLocationCode" }; }
        }

        public PropertyMetadata StartDate
        {
            get { return new PropertyMetadata { Name = "Survey Date", Property = "StartDate" }; }
        }
    }
}
