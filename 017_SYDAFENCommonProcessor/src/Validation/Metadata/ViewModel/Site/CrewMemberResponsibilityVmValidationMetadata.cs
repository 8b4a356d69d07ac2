using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enums;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata;
using SYDAFEN.Common.Domain.Model;
using SYDAFEN.Common.Domain.Vm;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.Shared;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.OnScreenCall.FireCount;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Plot;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.SubPlot.PlotAttribute;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.SubPlot.RemoteSensedAttribute;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.SubPlot.WoodyDebrisAttribute;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.SubPlot.WoodyDebrisAttribute.P;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.SubPlot.WoodyDebrisAttribute.R;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Tree;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Tree.A;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Tree.LiveTree;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Tree.LiveTree.TreeMeasurement;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Tree.LiveTree.TreeVolume;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Tree.TreeState;
using SYDAFEN.Common.Processor.Validation.Rule.Duplicate;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.Tree;
using SYDAFEN.Common.Utility.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Enums;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.ViewModel;
using SYDAFEN.Common.ViewModel.Metadata.Core;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.ViewModel.Model.Site;
using System.Diagnostics.CodeAnalysis;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    /// <summary>
    /// Per-item validation metadata for a crew member responsibility. No rules are registered, so
    /// each item gets only what IdSelfTrackedValidationMetadata provides.
    /// </summary>
    public class CrewMemberResponsibilityVmValidationMetadata : IdSelfTrackedValidationMetadata
    {
        #region Constructors
        
        /// <summary>
        /// The base is given the item type CrewMemberResponsibilityVm.
        /// </summary>
        public CrewMemberResponsibilityVmValidationMetadata() : base(typeof(CrewMemberResponsibilityVm))
        {
        }
        #endregion Constructors
    }
}
