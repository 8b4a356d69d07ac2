/*
 * Describes the header fields of VriHeaderVm under the class name 'Header': survey dates, crew
 * responsibilities, comments and notes, site access, the stem-map flag and stand disturbance. It
 * derives from plain ClassMetadata rather than the Id or Commented variants used by the other
 * metadata classes here. Each getter returns a new PropertyMetadata per read. Several entries set
 * only Property, leaving label, length and nullability at PropertyMetadata's defaults.
 */
namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    public class VriHeaderVmMetadata
                            : Domain.Metadata.Core.ClassMetadata<Model.Site.VriHeaderVm>
    {
        public VriHeaderVmMetadata()
            : base("Header")
        {
        }

        /// <summary>
        /// Free text capped at 4000 characters. No display Name is set, unlike NotesToCrew, which
        /// has the same cap.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata Comments
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Property = "Comments",
                    MaxLen = 4000
                };
            }
        }

        /// <summary>
        /// Each of the four crew responsibility entries sets only the bound property name. No
        /// label, length or character rule is declared for them.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata CrewMemberCoarseWoodyDebrisResponsibility
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Property = "CrewMemberCoarseWoodyDebrisResponsibility",
                };
            }
        }

        public Domain.Metadata.Core.PropertyMetadata CrewMemberEcologyResponsibility
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Property = "CrewMemberEcologyResponsibility"
                };
            }
        }
        public Domain.Metadata.Core.PropertyMetadata CrewMemberSuccessionInterpretationResponsibility
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Property = "CrewMemberSuccessionInterpretationResponsibility",
                };
            }
        }

        public Domain.Metadata.Core.PropertyMetadata CrewMemberTreeResponsibility
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Property = "CrewMemberTreeResponsibility"
                };
            }
        }

        public Domain.Metadata.Core.PropertyMetadata EndDate
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Name = "Survey End Date",
                    Property = "EndDate"
                };
            }
        }

        /// <summary>
        /// This is the only entry here that states IsNullable explicitly, so the stem-map flag is
        /// marked as not nullable.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata IsStemMapRequired
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = false,
                    Name = "Stem Map Required",
                    Property = "IsStemMapRequired"
                };
            }
        }

        public Domain.Metadata.Core.PropertyMetadata NotesToCrew
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Name = "Notes To Crew",
                    MaxLen = 4000,
                    Property = "NotesToCrew"
                };
            }
        }

        /// <summary>
        /// Gives only a label for the access codes; no length, lookup or character rule is
        /// declared.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata SiteAccessCodes
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Name = "Site Access",
                    Property = "SiteAccessCodes"
                };
            }
        }

        /// <summary>
        /// Up to three letters or digits, checked against the 'StandDisturbance' lookup.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata StandDisturbance
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    CharType = Utility.Strings.CharType.AlphaNumeric,
                    LookupSource = "StandDisturbance",
                    MaxLen = 3,
                    Name = "Stand Disturbance",
                    Property = "StandDisturbance"
                };
            }
        }

        /// <summary>
        /// Labelled 'Survey Date' to pair with EndDate's 'Survey End Date'. No rule here ties the
        /// order of the two dates.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata StartDate
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    Name = "Survey Date",
                    Property = "StartDate"
                };
            }
        }
    }
}
