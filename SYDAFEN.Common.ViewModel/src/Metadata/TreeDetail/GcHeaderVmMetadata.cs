/*
 * Describes GcHeaderNavVm fields for the metadata layer. The constructor gives the class label "Gc
 * Header" to ClassMetadata. Each property builds a new PropertyMetadata every time it is read,
 * linking a display name to a view-model property through nameof. Some entries also set a length
 * limit or a nullability flag. The entries share no state, so they can be read in any order.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    public class GcHeaderVmMetadata : ClassMetadata<GcHeaderNavVm>
    {
        public GcHeaderVmMetadata() : base("Gc Header")
        {
        }

        /// <summary>
        /// The label CallType is bound to the SitePurpose property, so the display name differs
        /// from the field it describes, and values are capped at 3 characters.
        /// </summary>
        public PropertyMetadata CallType => new PropertyMetadata
        {
            Name=nameof(CallType),
            Property = nameof(GcHeaderNavVm.SitePurpose),
            MaxLen = 3,
        };

        /// <summary>
        /// Unlike the other entries, this one sets no Name; it gives only the property and a
        /// 4000-character limit.
        /// </summary>
        public PropertyMetadata Comments => new PropertyMetadata
        {
            Property = nameof(GcHeaderNavVm.Comments),
            MaxLen = 4000,
        };

        /// <summary>
        /// Both date entries use survey labels rather than their property names: EndDate is shown
        /// as "Survey End Date" and StartDate as "Survey Date".
        /// </summary>
        public PropertyMetadata EndDate => new PropertyMetadata
        {
            Name="Survey End Date",
            Property = nameof(GcHeaderNavVm.EndDate),
        };

        /// <summary>
        /// This is the only entry that sets IsNullable, and it sets it to false.
        /// </summary>
        public PropertyMetadata IsStemMapRequired => new PropertyMetadata {
            Name="Stem Map Required",
            Property=nameof(GcHeaderNavVm.IsStemMapRequired), IsNullable=false };

        public PropertyMetadata NotesToCrew => new PropertyMetadata
        {
            Name="Notes To Crew",
            MaxLen = 4000,
            Property = nameof(GcHeaderNavVm.NotesToCrew),
        };

        /// <summary>
        /// The label is Project, but the entry is bound to the ProjectId property.
        /// </summary>
        public PropertyMetadata Project => new PropertyMetadata
        {
            Name = nameof(Project),
            Property = nameof(GcHeaderNavVm.ProjectId),
        };

        public PropertyMetadata StartDate => new PropertyMetadata
        {
            Name = "Survey Date",
            Property = nameof(GcHeaderNavVm.StartDate),
        };

        public PropertyMetadata SiCalcLocationCode => new PropertyMetadata
        {
            Name = "Location",
            Property = nameof(GcHeaderNavVm.SiCalcLocationCode)
        };
    }
}
