/*
 * Adds editing behaviour to the metadata control: a validator, an undo stack, registration with
 * the active-view service, a comments dialog and navigation to mapped views. Visibility drives the
 * lifecycle. When the control is shown it registers itself with its View name and InstanceIds, and
 * when it is hidden the undo stack is cleared and the control is deregistered. Keys are mapped as
 * follows: Ctrl+Z pops the undo stack, Esc returns to the home view, F12 opens comments, and Enter
 * goes to the focused textbox or grid. DynamicView picks a source control and maps it, through
 * ViewMappingProvider, to the control and property that a following view should focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;

namespace SYDAFEN.BaseStation.UI.Controls.Core
{
    public class EditMetadataControl : MetadataControl, ICommentableView, IInstanceIds, IDynamicView
    {
        protected readonly IActiveView _ActiveView;
        protected readonly IValidator _Validator;
        protected Guid? _InstanceId;
        protected string _InstanceType;
        protected readonly IUndo _Undo;
        public IViewMappingProvider ViewMappingProvider { get; }
        /// <summary>
        /// Backing list for CommentSources, created the first time it is read.
        /// </summary>
        private List<CommentSource> _comments;

        protected EditMetadataControl()
        {}

        protected EditMetadataControl(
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
             IViewMappingProvider viewMappingProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, viewMetadataProvider)
        {
            _Validator = validator;
            _ActiveView = activeView;
            _Undo = undo;
            ViewMappingProvider = viewMappingProvider;
        }

        protected EditMetadataControl(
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
            : this(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider)
        {
            _InstanceId = instanceId;
            _InstanceType = instanceType;
        }

        /// <summary>
        /// False here, which turns off both F12 and ShowComments; a derived view overrides it to
        /// enable comments.
        /// </summary>
        public virtual bool CanShowComments { get { return false; } }
        /// <summary>
        /// Lazily creates the list, then returns that same instance on every later read, so callers
        /// can add to it.
        /// </summary>
        public virtual List<CommentSource> CommentSources => _comments ?? (_comments = new List<CommentSource>());
        public virtual string CommentsTitleText { get { return string.Empty; } }
        /// <summary>
        /// There is no setter, so this is null unless overridden; Contains and the registration
        /// done on becoming visible both read it.
        /// </summary>
        public virtual IEnumerable<Guid> InstanceIds { get; }
        /// <summary>
        /// Key for the command controller, the view mappings and active-view registration; null
        /// unless overridden.
        /// </summary>
        public virtual string View { get; }

        /// <summary>
        /// Runs bind with change tracking switched off, so the binding is not recorded as edits,
        /// then switches tracking back on; when selfTracking is null, bind is skipped entirely.
        /// </summary>
        protected void BindUntracked(ISelfTracking selfTracking, Action bind)
        {
            if (selfTracking != null)
            {
                selfTracking.TrackingOff();
                bind();
                selfTracking.TrackingOn();
            }
        }

        public bool Contains(Guid instanceId)
        {
            // Throws if InstanceIds is null.
            return InstanceIds.Any(id => id == instanceId);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Ends any cell edit still in progress in each metadata grid before the child
                // controls are disposed.
                EditControls.OfType<IMetadataGridView>().ForEach(
                    grid =>
                    {
                        grid.EndCurrentCellEdit();
                    });
            }
            // Any exception from base disposal is discarded.
            try
            {
                base.Dispose(disposing);
            }
            catch { }
        }

        public virtual ViewInfo DynamicView(Type nextViewType, string nextViewName, Guid? instanceId, Type instanceType, params InjectorParameter[] parameters)
        {
            // Same as the full overload, with the source control chosen from focus or tab order.
            return DynamicView(null, nextViewType, nextViewName, instanceId, instanceType, parameters);
        }

        public virtual ViewInfo DynamicView(Control callingControl, Type nextViewType, string nextViewName, Guid? instanceId, Type instanceType, params InjectorParameter[] parameters)
        {
            // order the control hierarchly based on tab index
            Control control = callingControl ?? EditControls.SingleOrDefault(ctrl => ctrl.Focused) ?? EditControls.OrderBy(ctrl => ctrl.TabIndex).First();

            ViewInfo viewInfo = new ViewInfo(nextViewType, instanceId, instanceType);
            string controlName = control.Name;
            DataGridViewCell cell = (control as DataGridView)?.CurrentCell;
            // For a grid, the property is the data property of the current cell's column;
            // otherwise it is the mapped property for the control name, or else the first entry in
            // the map.
            string property = cell != null
                ? (string)cell.OwningColumn.DataPropertyName
                : _Metadata.NamePropertyMap.ContainsKey(controlName)
                       ? _Metadata.NamePropertyMap[controlName]
                       : _Metadata.NamePropertyMap.First().Value;

            // The mapping is looked up by the pair of this view's name and the target view name.
            var mapping = ViewMappingProvider[new ViewMappingKey(View, nextViewName)];
            var sourceControl = new ControlInfo(controlName, property);
            // When the source control has no mapping, the first destination in the mapping is used
            // instead.
            var destinationControl = mapping.DestinationControl(sourceControl) ??
                mapping.ControlMapping.First().Value;

            viewInfo.ControlName = destinationControl.Name;
            viewInfo.Property = destinationControl.Property;
            viewInfo.Parameters = parameters;
            return viewInfo;
        }
        protected override void Initialize()
        {
            // Starting hidden means that showing the control later raises OnVisibleChanged and
            // registers the view as active.
            Visible = false;
            base.Initialize();
        }

        private bool InvokeComments()
        {
            // Marshals ShowComments onto the UI thread and unboxes its result.
            return (bool)Invoke(new Func<bool>(ShowComments));
        }
        protected override bool OnCtrlZ()
        {
            // Each Ctrl+Z pops one entry from the undo stack and is always reported as handled.
            _Undo.Pop();
            return true;
        }
        protected override bool OnEnterKey()
        {
            bool handled = false;
            // Only direct children are searched, so a textbox nested in a panel is not found here.
            MetadataTextBox control = Controls.Cast<Control>().SingleOrDefault(ctrl => ctrl.Focused) as MetadataTextBox;

            if (control != null)
            {
                handled = control.OnEnterKey();
            }
            else if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono does not hand a command key to the grid whose cell editor has the focus, as
                // .NET does: Return goes here to the grid holding that editor.
                Control grid = Common.UI.Extensions.ControlExtension.FindFocusedControl(this)?.Parent;
                // Walks up from the focused cell editor until it reaches the grid that hosts it,
                // or runs out of parents.
                while (grid != null && !(grid is IDataGridView))
                {
                    grid = grid.Parent;
                }
                // Not handled when no enclosing grid exists.
                handled = grid != null && ((IDataGridView)grid).OnEnterKey();
            }
            return handled;
        }
        protected override bool OnEsc()
        {
            ViewManager.ShowHomeView();
            return true;
        }
        protected override bool OnF12()
        {
            // Reports F12 as unhandled when comments are disabled.
            var handled = CanShowComments;
            if (handled)
            {
                InvokeComments();
            }
            return handled;
        }

        protected override void OnLoad(object sender, EventArgs e)

        {
            base.OnLoad(sender, e);

            // Applied after base loading, so the read-only state set in metadata overrides any
            // earlier state.
            ReadOnly = _Metadata.ReadOnly;
        }

        /// <summary>
        /// Overrides the handler that MetadataControl subscribes in OnLoad; the base call clears
        /// the tooltip.
        /// </summary>
        protected override void OnVisibleChanged(object sender, EventArgs eventArgs)
        {
            if (Visible)
            {
                _ActiveView.Active(View, InstanceIds, this);
            }
            else
            {
                // Clearing undo on hide means Ctrl+Z cannot undo edits made during an earlier
                // visit to the view.
                _Undo.Clear();
                _ActiveView.Inactive();
            }
            base.OnVisibleChanged(sender, eventArgs);
        }

        public bool ShowComments()
        {
            bool handled = CanShowComments;
            if (handled)
            {
                // Opens the dialog on the UI thread only when comments are enabled.
                Invoke(new ShowCommentsFormDelegate(ShowCommentsForm));
            }
            return handled;
        }
        protected virtual void ShowCommentsForm()
        {
            // The dialog receives named injection parameters: the comment sources, the title, and
            // a null site visit sequence.
            Show<CommentsDlg>(
                Injector.IsParameter(CommentSources, "comments"),
                Injector.IsParameter(CommentsTitleText, "commentsTitle"),
                Injector.IsParameter(null as SiteVisitSequence?, "siteVisitSequence")
            );
        }
    }
}
