/*
 * Declares the validations for the site header view model. A group of instance-level entries each
 * spans several crew or date properties, and single-property entries follow them. The view
 * metadata supplies the property descriptors and display names. Most entries pass GetViewName as a
 * delegate instead of a fixed view name, so the view an error points to is picked from the current
 * site purpose each time the delegate is invoked.
 */
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class VriHeaderVmValidationMetadata : ValidationMetadata
    {
        public VriHeaderVmValidationMetadata()
            : base(typeof(VriHeaderVm))
        {
            // Resolved from the injector, unlike the stump and small tree metadata, which are
            // constructed directly. Its Property members feed the property arrays and its Name
            // members feed the name arrays.
            VriHeaderVmViewMetadata metadata = Injector
                .Resolve<VriHeaderVmViewMetadata>();
            #region Instance Rules

            #region Crew Members

            // A single OneCrewMemberNotHelper check spans the tree, ecology, coarse woody debris
            // and succession interpretation responsibilities, but only the tree responsibility
            // name is listed. BR136 and BR134, registered further down, are its trailing codes.
            Add(InstanceValidation.Correctable(
                "BR137.1",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.NonCritical,
                new[]
                {
                    metadata.CrewMemberTreeResponsibility.Property,
                    metadata.CrewMemberEcologyResponsibility.Property,
                    metadata.CrewMemberCoarseWoodyDebrisResponsibility.Property,
                    metadata.CrewMemberSuccessionInterpretationResponsibility.Property
                },
                SiteVisitFilter.CmiNfiVriYsmGcIncludeQa,
                GetViewName,
                new[]
                {
                    metadata.CrewMemberTreeResponsibility
                        .Name
                },
                Injector.Resolve<OneCrewMemberNotHelper>(),
                "BR136", "BR134"
                ));

            // BR137.2 and BR137.3 mirror each other for the first and second helper
            // responsibility, each a Warning with its own rule type.
            Add(InstanceValidation.Correctable(
                "BR137.2",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                new[]
                {
                    metadata.FirstCrewMemberHelperResponsibility.Property,
                },
                SiteVisitFilter.CmiNfiVriYsmGcIncludeQa,
                GetViewName,
                new[]
                {
                    metadata.FirstCrewMemberHelperResponsibility
                        .Name
                },
                Injector.Resolve<UnregisteredHelper1NamesRequired>()
            ));

            Add(InstanceValidation.Correctable(
                "BR137.3",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                new[]
                {
                    metadata.SecondCrewMemberHelperResponsibility.Property
                },
                SiteVisitFilter.CmiNfiVriYsmGcIncludeQa,
                GetViewName,
                new[]
                {
                    metadata.SecondCrewMemberHelperResponsibility
                        .Name
                },
                Injector.Resolve<UnregisteredHelper2NamesRequired>()
            ));

            // Uses AllIncludeQa instead of the CmiNfiVriYsmGcIncludeQa filter of the BR137
            // entries.
            Add(InstanceValidation.Correctable(
                "BR136",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.NonCritical,
                new[]
                {
                    metadata.CrewMemberTreeResponsibility.Property
                },
                SiteVisitFilter.AllIncludeQa,
                GetViewName,
                new[]
                {
                    metadata.CrewMemberTreeResponsibility
                        .Name
                },
                Injector.Resolve<NeedTreeCrew>()
            ));

            #endregion Crew Members

            // Reads StartDate and EndDate together through EndDateVsStartDate, so the pair is
            // judged by one instance rule rather than two property checks.
            Add(InstanceValidation.Correctable(
                "BR138.2",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.NonCritical,
                new[]
                {
                    metadata.StartDate.Property,
                    metadata.EndDate.Property
                },
                SiteVisitFilter.AllIncludeQa,
                GetViewName,
                new[]
                {
                    metadata.CrewMemberTreeResponsibility
                        .Name
                },
                Injector.Resolve<EndDateVsStartDate>()
            ));

            #endregion Instance Rules

            // The checked property is the CrewMemberResponsibilities collection, while the listed
            // name is CrewMemberEcologyResponsibility. BR137.1 names this code among its trailing
            // codes.
            Add(PropertyValidation.Correctable(
                "BR134",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.NonCritical,
                nameof(VriHeaderVm.CrewMemberResponsibilities),
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                GetViewName,
                new[]
                {
                    nameof(VriHeaderVm.CrewMemberEcologyResponsibility)
                },
                Injector.Resolve<NeedEcoCrewBr134>()
            ));

            // BR138 and BR138.1 apply the same PreExportCheckDateNotNull rule type to EndDate and
            // StartDate under different filters: CmiNfiNvafVriPspIncludeQa and AllIncludeQa.
            Add(PropertyValidation.Correctable(
                "BR138",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                nameof(VriHeaderVm.EndDate),
                SiteVisitFilter.CmiNfiNvafVriPspIncludeQa,
                GetViewName,
                new[] { "_dtEndDate" },
                Injector.Resolve<PreExportCheckDateNotNull>()
                ));

            // SiteAccessCodes is checked with StringNotEmpty, and "_btnSiteAccess" is given as its
            // name.
            Add(PropertyValidation.Correctable(
                "BR150.1",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.NonCritical,
                nameof(VriHeaderVm.SiteAccessCodes),
                SiteVisitFilter.AllIncludeQa,
                GetViewName,
                new[]
                {
                    "_btnSiteAccess"
                },
                Injector.Resolve<StringNotEmpty>()
                ));

            // This is the only Critical entry here, and it is limited to the GroundCall filter. It
            // shares StartDate with BR138.1 but uses GroundCallStartDateRange.
            Add(PropertyValidation.Correctable(
                "BR1019",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Critical,
                nameof(VriHeaderVm.StartDate),
                SiteVisitFilter.GroundCall,
                GetViewName,
                new[] { "_dtStartDate" },
                Injector.Resolve<GroundCallStartDateRange>(),
                "BR1019"
                ));

            Add(PropertyValidation.Correctable(
                "BR138.1",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                nameof(VriHeaderVm.StartDate),
                SiteVisitFilter.AllIncludeQa,
                GetViewName,
                new[] { "_dtStartDate" },
                Injector.Resolve<PreExportCheckDateNotNull>()
                ));

            // This is the only entry here with a fixed view name, so it does not switch views with
            // the site purpose. Its filter is taken from the property's VisibilityFilter rather
            // than from a SiteVisitFilter constant.
            Add(PropertyValidation.Correctable(
                "BR180",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.NonCritical,
                metadata.StandDisturbance.Property,
                metadata.StandDisturbance.VisibilityFilter,
                "Vri Header",
                metadata.StandDisturbance.Name,
                Injector.Resolve<CodeValid>(Injector.IsParameter("StandDisturbance", "lookupSource"))
                ));
        }

        /// <summary>
        /// Ignores its instance argument and reads the shared DataGlobal.SitePurpose, so the result
        /// depends on that value at call time: a ground call purpose gives "Gc Header Nav", and
        /// anything else gives "Vri Header".
        /// </summary>
        private static string GetViewName(object instance)
        {
            if (DataGlobal.SitePurpose.Value.IsGroundCall())
            {
                return "Gc Header Nav";
            }
            return "Vri Header";
        }
    }
}
