/*
 * Registers the validation rules for the VRI header view model, each keyed by a rule code and tied
 * to the SiteVisitId property. Instance rules check several properties of the whole object, and
 * property rules check one. Each rule names a severity, a site-visit filter, a view name, the
 * controls to report against and a validator resolved from the injector. Most property and control
 * names come from the resolved header view metadata. A few are literal control names such as
 * _dtStartDate.
 */
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class VriHeaderVmValidationMetadata : ValidationMetadata
    {
        public VriHeaderVmValidationMetadata() : base(typeof(VriHeaderVm))
        {
            // Resolved once per construction, before any Add call, because nearly every rule below
            // reads its property and control names from this instance.
            var metadata = Injector.Resolve<VriHeaderVmViewMetadata>();

            // Crew-member instance check over the four responsibility properties, raised as a
            // warning against the tree-responsibility control. Its trailing array holds the codes
            // BR136 and BR134, which are the tree-crew and ecology-crew rules added further down.
            Add(InstanceValidation.Correctable
            (
                "BR137.1",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                new[]
                {
                    metadata.CrewMemberTreeResponsibility.Property,
                    metadata.CrewMemberEcologyResponsibility.Property,
                    metadata.CrewMemberCoarseWoodyDebrisResponsibility.Property,
                    metadata.CrewMemberSuccessionInterpretationResponsibility.Property
                },
                SiteVisitFilter.CmiNfiVriYsmGcIncludeQa,
                GetViewName,
                new[] { metadata.CrewMemberTreeResponsibility.Name },
                Injector.Resolve<OneCrewMemberNotHelper>(),
                new[] {"BR136", "BR134"}
            ));


            // BR137.2 and BR137.3 form one pattern for the first and second helper. Each is an
            // error with its own validator and control.
            Add(InstanceValidation.Correctable
            (
                "BR137.2",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Error,
                new[] { metadata.FirstCrewMemberHelperResponsibility.Property },
                SiteVisitFilter.CmiNfiVriYsmGcIncludeQa,
                GetViewName,
                new[] { metadata.FirstCrewMemberHelperResponsibility.Name },
                Injector.Resolve<UnregisteredHelper1NamesRequired>()
            ));


            Add(InstanceValidation.Correctable
            (
                "BR137.3",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Error,
                new[] { metadata.SecondCrewMemberHelperResponsibility.Property },
                SiteVisitFilter.CmiNfiVriYsmGcIncludeQa,
                GetViewName,
                new[] { metadata.SecondCrewMemberHelperResponsibility.Name },
                Injector.Resolve<UnregisteredHelper2NamesRequired>()
            ));


            // Uses the all-types filter including QA, which is wider than the filter of the BR137
            // group.
            Add(InstanceValidation.Correctable
            (
                "BR136",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                new[] { metadata.CrewMemberTreeResponsibility.Property },
                SiteVisitFilter.AllIncludeQa,
                GetViewName,
                new[] { metadata.CrewMemberTreeResponsibility.Name },
                Injector.Resolve<NeedTreeCrew>()
            ));

            Add(InstanceValidation.Correctable
            (
                "BR138.2",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                new[] { metadata.StartDate.Property, metadata.EndDate.Property},
                SiteVisitFilter.AllIncludeQa,
                GetViewName,
                new[] { metadata.CrewMemberTreeResponsibility.Name },
                Injector.Resolve<EndDateVsStartDate>()
            ));

            // The nameof on the TreeDetail metadata type yields only the string
            // CrewMemberEcologyResponsibility, so only that member name matters here, not the
            // type.
            Add(PropertyValidation.Correctable
            (
                "BR134",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                nameof(VriHeaderVm.CrewMemberResponsibilities),
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                GetViewName,
                new[] { nameof(SYDAFEN.Common.ViewModel.Metadata.TreeDetail.VriHeaderVmMetadata.CrewMemberEcologyResponsibility) },
                Injector.Resolve<NeedEcoCrewBr134>()
           ));

            // BR138 and BR138.1 share the not-null date validator, for end date and start date.
            // BR138 uses a narrower filter, while BR138.1 applies to all types.
            Add(PropertyValidation.Correctable
            (
                "BR138",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Error,
                nameof(VriHeaderVm.EndDate),
                SiteVisitFilter.CmiNfiNvafVriPspIncludeQa,
                GetViewName,
                new[] { "_dtEndDate" },
                Injector.Resolve<PreExportCheckDateNotNull>()
            ));

            Add(PropertyValidation.Correctable
            (
                "BR150.1",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                nameof(VriHeaderVm.SiteAccessCodes),
                SiteVisitFilter.AllIncludeQa,
                GetViewName,
                new[] { "_btnSiteAccess" },
                Injector.Resolve<StringNotEmpty>()
            ));

            // The only critical rule and the only one limited to ground-call visits. Its trailing
            // array holds its own code.
            Add(PropertyValidation.Correctable
            (
                "BR1019",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Critical,
                nameof(VriHeaderVm.StartDate),
                SiteVisitFilter.GroundCall,
                GetViewName,
                new[] { "_dtStartDate" },
                Injector.Resolve<GroundCallStartDateRange>(),
                new[] { "BR1019" }
            ));

            Add(PropertyValidation.Correctable
            (
                "BR138.1",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Error,
                nameof(VriHeaderVm.StartDate),
                SiteVisitFilter.AllIncludeQa,
                GetViewName,
                new[] { "_dtStartDate" },
                Injector.Resolve<PreExportCheckDateNotNull>()
            ));

            // Unlike the others, this rule takes its visibility filter from the stand-disturbance
            // metadata and uses the fixed view name Vri Header instead of GetViewName. CodeValid
            // is resolved with an extra parameter pairing StandDisturbance with lookupSource.
            Add(PropertyValidation.Correctable
            (
                "BR180",
                nameof(VriHeaderVm.SiteVisitId),
                ErrorType.Warning,
                metadata.StandDisturbance.Property,
                metadata.StandDisturbance.VisibilityFilter,
                "Vri Header",
                metadata.StandDisturbance.Name,
                Injector.Resolve<CodeValid>(Injector.IsParameter("StandDisturbance", "lookupSource"))
            ));
        }

        /// <summary>
        /// Ignores the instance and picks the view by the current site purpose: Gc Header Nav for
        /// ground call, Vri Header otherwise. Because it is passed as a delegate, the purpose is
        /// read on each call rather than fixed at construction.
        /// </summary>
        private static string GetViewName(object instance)
        {
            var nav = DataGlobal.SitePurpose.Value.IsGroundCall()
                ? "Gc Header Nav"
                : "Vri Header";

            return nav;
        }
    }
}
