/*
 * Edit view whose data belongs to one site visit, chosen when it is built and kept in
 * SiteVisitSequence. F10 reopens a view of the same concrete type through ViewManager, passing the
 * other sequence as the "siteVisitSequence" injector parameter, but only when HasPreviousVisit
 * allows it. When the view loads, the sequence sets ReadOnly, and the comments dialog receives it
 * too.
 */
using System;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;

namespace SYDAFEN.BaseStation.UI.Controls.Core
{
    /// <summary>
    /// View that can switch between the current and establishment visit with F10; any visit other
    /// than the current one is read-only.
    /// </summary>
    public class ToggleControl : EditMetadataControl
    {
        /// <summary>
        /// Sets no dependencies, and SiteVisitSequence keeps the enum's zero value.
        /// </summary>
        protected ToggleControl()
        {}

        /// <summary>
        /// This overload takes a non-nullable sequence and no instance id or type.
        /// </summary>
        protected ToggleControl(
          IDomainProcessor domainProcessor,
          IDataGlobal dataGlobal,
          IGlobal global,
          IWaitCursor waitCursor,
          IToolTipChange toolTip,
          IValidator validator,
          ILookupCache lookupCache,
          IViewMetadataProvider viewMetadataProvider,
          IActiveView activeView,
          IUndo undo,
          IViewMappingProvider viewMappingProvider,
          SiteVisitSequence siteVisitSequence)
          : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider)
        {
            SiteVisitSequence = siteVisitSequence;
        }

        protected ToggleControl(
          IDomainProcessor domainProcessor,
          IDataGlobal dataGlobal,
          IGlobal global,
          IWaitCursor waitCursor,
          IToolTipChange toolTip,
          IValidator validator,
          ILookupCache lookupCache,
          IViewMetadataProvider viewMetadataProvider,
          IActiveView activeView,
          IUndo undo,
          IViewMappingProvider viewMappingProvider,
          SiteVisitSequence? siteVisitSequence,
          Guid? instanceId,
          string instanceType)
          : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
            // A null sequence becomes the enum's zero value.
            SiteVisitSequence = siteVisitSequence ?? 0;
        }

        /// <summary>
        /// With no sequence argument, the view shows the current visit.
        /// </summary>
        protected ToggleControl(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            Guid? instanceId,
            string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
            SiteVisitSequence = SiteVisitSequence.Current;
        }

        /// <summary>
        /// A previous visit counts as present unless the global flag says the current site visit is
        /// the establishment.
        /// </summary>
        protected virtual bool HasPreviousVisit
        {
            get { return !_Global.IsCurrentSiteVisitEstablishment; }
        }

        /// <summary>
        /// Set by the constructors and changed again whenever ToggledSequence is read.
        /// </summary>
        protected SiteVisitSequence SiteVisitSequence { get; set; }

        protected SiteVisitSequence ToggledSequence
        {
            // Reading this property also toggles the stored sequence, so each read flips it:
            // current becomes establishment, and anything else becomes current.
            get { return SiteVisitSequence = SiteVisitSequence != SiteVisitSequence.Current ? SiteVisitSequence.Current : SiteVisitSequence.Previous; }
        }

        /// <summary>
        /// F10 is always reported handled, whether it switches views or only shows the warning.
        /// Example: with SiteVisitSequence Current, ToggledSequence yields Previous, and that value
        /// is also stored on this instance before the new view opens.
        /// </summary>
        protected override bool OnF10()
        {
            if (!HasPreviousVisit)
            {
                _ToolTip.Set("There is no data For a prior visit.", ErrorType.Warning, true);
            }
            else
            {
                // The view is reopened with the flipped sequence rather than updated in place.
                ViewManager.SwitchToView(GetType(),
                Injector.IsParameter(ToggledSequence, "siteVisitSequence"));
            }
            return true;
        }
        protected override void OnLoad(object sender, EventArgs args)
        {
            base.OnLoad(sender, args);
            // This runs after base.OnLoad, which sets ReadOnly from the metadata, so the sequence
            // wins. A non-current visit is always read-only, and the current visit is always
            // editable, whatever the metadata says.
            ReadOnly = SiteVisitSequence != SiteVisitSequence.Current;
        }

        protected override void ShowCommentsForm()
        {
            // Unlike the base version, which passes a null sequence, this passes the visit the
            // view is showing.
            Show<CommentsDlg>(
                Injector.IsParameter(CommentSources, "comments"),
                Injector.IsParameter(CommentsTitleText, "commentsTitle"),
                Injector.IsParameter(SiteVisitSequence, "siteVisitSequence")
            );
        }
    }
}
