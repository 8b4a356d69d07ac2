/*
 * Describes the fields of a site header view model for the ClassMetadata<VriHeaderVm> base. Each
 * getter returns a new PropertyMetadata that names the view-model property in Property. Some
 * entries add a label, a length limit, a nullability rule or a lookup source.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    public class VriHeaderVmMetadata : ClassMetadata<VriHeaderVm>
    {
        public VriHeaderVmMetadata()
            : base("Header")
        {
        }

        /// <summary>
        /// Comments and NotesToCrew share the 4000-character limit, but only NotesToCrew has a
        /// Name.
        /// </summary>
        public PropertyMetadata Comments
        {
            get
            {
                return new PropertyMetadata { Property = "Comments", MaxLen = 4000 };
            }
        }

        /// <summary>
        /// The four crew responsibility entries set only Property, with no label or length limit.
        /// </summary>
        public PropertyMetadata CrewMemberCoarseWoodyDebrisResponsibility
        {
            get { return new PropertyMetadata { Property = "CrewMemberCoarseWoodyDebrisResponsibility" }; }
        }

        public PropertyMetadata CrewMemberEcologyResponsibility
        {
            get { return new PropertyMetadata { Property = "CrewMemberEcologyResponsibility" }; }
        }

        public PropertyMetadata CrewMemberSuccessionInterpretationResponsibility
        {
            get { return new PropertyMetadata { Property = "CrewMemberSuccessionInterpretationResponsibility" }; }
        }

        public PropertyMetadata CrewMemberTreeResponsibility
        {
            get { return new PropertyMetadata { Property = "CrewMemberTreeResponsibility" }; }
        }

        public PropertyMetadata EndDate
        {
            get { return new PropertyMetadata { Name = "Survey End Date", Property = "EndDate" }; }
        }

        /// <summary>
        /// This is the only entry in this class that sets IsNullable, and it sets it to false.
        /// </summary>
        public PropertyMetadata IsStemMapRequired
        {
            get { return new PropertyMetadata { IsNullable = false, Name = "Stem Map Required", Property = "IsStemMapRequired" }; }
        }

        public PropertyMetadata NotesToCrew
        {
            get { return new PropertyMetadata { Name = "Notes To Crew", MaxLen = 4000, Property = "NotesToCrew" }; }
        }

        public PropertyMetadata SiteAccessCodes
        {
            get { return new PropertyMetadata { Name = "Site Access", Property = "SiteAccessCodes" }; }
        }

        /// <summary>
        /// Stand Disturbance is the most constrained entry. Its two CharType flags are combined
        /// with a bitwise OR so that both are set. Its values come from the "StandDisturbance"
        /// lookup source, and at most 3 characters are allowed.
        /// </summary>
        public PropertyMetadata StandDisturbance
        {
            get { return new PropertyMetadata { Name = "Stand Disturbance", Property = "StandDisturbance", CharType = Utility.Strings.CharType.ValueCharacter | Utility.Strings.CharType.UpperCase, LookupSource = "StandDisturbance", MaxLen = 3 }; }
        }

        public PropertyMetadata StartDate
        {
            get { return new PropertyMetadata { Name = "Survey Date", Property = "StartDate" }; }
        }
    }
}
