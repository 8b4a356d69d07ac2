/*
 * Edit form for metadata-driven views that saves on Ctrl+S, saves and closes on Esc, undoes on
 * Ctrl+Z, shows comments on F12 and builds ViewInfo targets for moving to another view. When it is
 * built with a ViewInfo or a ValidationResult, a one-shot 100 ms timer posts SelectItems or
 * ShowValidationError. Those methods focus and colour the named controls once the constructor has
 * returned. Save wraps the overridable OnValidate and OnSave steps with a wait cursor, tooltips
 * and sleep prevention. The undo stack is popped by Ctrl+Z and cleared when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Mobile.Grid.Core;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Mobile.UI.Forms.Core
{
	/// <summary>
	/// Adds comments, instance-id lookup and dynamic-view navigation to MetadataForm; comments stay
	/// off until a derived form overrides CanShowComments.
	/// </summary>
	public class EditMetadataForm : MetadataForm, ICommentableView, IInstanceIds, IDynamicView
	{
		#region Fields (5) 

		/// <summary>
		/// Created on first read of CommentSources.
		/// </summary>
		private List<CommentSource> _comments;
		protected readonly ValidationResult _ValidationResult;
		protected readonly IValidator _Validator;
		/// <summary>
		/// Taken from the ViewInfo, or from the ValidationResult when one is also given.
		/// </summary>
		protected Guid? _InstanceId;
		protected string _InstanceType;
		/// <summary>
		/// One-shot selection timer; each tick disables it before posting its work.
		/// </summary>
		private Timer _timer;
		/// <summary>
		/// SelectItems sets this to null after its first run, which stops OnGotFocus from re-arming
		/// the timer.
		/// </summary>
		protected ViewInfo _ViewInfo;
		protected readonly IUndo _Undo;

		#endregion Fields 

		#region Constructors (2) 

		public EditMetadataForm()
		{
		}

		protected EditMetadataForm(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
			IWaitCursor waitCursor, IToolTipChange toolTip,
			IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider,
			IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult)
			: base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
		{
			_Validator = validator;
			_Undo = undo;
			ViewMappingProvider = viewMappingProvider;
			_ViewInfo = viewInfo;
			_ValidationResult = validationResult;

			// The timer delays selection by 100 ms and BeginInvoke posts it to the UI thread, so
			// it runs after construction; disabling inside the tick makes it fire once per
			// enabling.
			if (_ViewInfo != null)
			{
				_InstanceId = _ViewInfo.InstanceId;
				_InstanceType = _ViewInfo.InstanceType.Name;
				_timer = new Timer();
				_timer.Interval = 100;
				_timer.Tick += (obj, args) =>
				{
					_timer.Enabled = false;
					BeginInvoke(new Action(SelectItems));
				};
				_timer.Enabled = true;
			}

			// This block runs second, so when both a ViewInfo and a ValidationResult are passed,
			// the validation result's id and type are kept and _timer refers to the validation
			// timer.
			if (_ValidationResult != null)
			{
				_InstanceId = _ValidationResult.InstanceId;
				_InstanceType = _ValidationResult.InstanceType.Name;
				_timer = new Timer();
				_timer.Interval = 100;
				_timer.Tick += (obj, args) =>
				{
					_timer.Enabled = false;
					BeginInvoke(new Action(ShowValidationError));
				};
				_timer.Enabled = true;
			}
		}

		#endregion Constructors 

		#region Properties (7) 

		public virtual bool CanShowComments
		{
			get { return false; }
		}

		public virtual List<CommentSource> CommentSources
		{
			get { return _comments ?? (_comments = new List<CommentSource>()); }
		}

		public virtual string CommentsTitleText
		{
			get { return string.Empty; }
		}

		protected override DialogResult EscKeyDialogResult
		{
			get { return DialogResult.OK; }
		}

		/// <summary>
		/// When false, Save skips validation and saving and reports success.
		/// </summary>
		protected virtual bool IsDirty { get; private set; }

		public IViewMappingProvider ViewMappingProvider { get; private set; }

		#endregion Properties 

		#region Methods (49) 

		// Public Methods (11) 

		protected void BindUntracked(ISelfTracking selfTracking, Action bind)
		{
			// Tracking is off only while bind runs, then switched back on.
			selfTracking.TrackingOff();
			bind();
			selfTracking.TrackingOn();
		}

		public bool ShowComments()
		{
			// Returns whether the comments dialog was shown.
			var canShowComments = CanShowComments;
			if (canShowComments)
			{
				ShowCommentsForm();
			}
			return canShowComments;
		}

		public ViewInfo DynamicView(Type nextViewType, string nextViewName, Guid? instanceId, Type instanceType,
			params InjectorParameter[] parameters)
		{
			// Passing null lets the other overload pick the calling control.
			return DynamicView(null, nextViewType, nextViewName, instanceId, instanceType, parameters);
		}

		public virtual ViewInfo DynamicView(Control callingControl, Type nextViewType, string nextViewName, Guid? instanceId, Type instanceType,
			params InjectorParameter[] parameters)
		{
			// Fallback order is the given control, then the one focused edit control, then the
			// edit control with the lowest TabIndex; SingleOrDefault throws if two report focus,
			// and First throws if there are no edit controls.
			var callingCtrl = callingControl ?? EditControls.SingleOrDefault(ctrl => ctrl.Focused) ?? EditControls.OrderBy(control => control.TabIndex).First();
			var viewInfo = new ViewInfo(nextViewType, instanceId, instanceType);
			var controlName = callingCtrl.Name;
			var cell = callingCtrl is DataGridView ? ((DataGridView)callingCtrl).CurrentCell : null;
			string propertyName;
			// A grid reports the property bound to its current cell's column; other controls are
			// looked up by name, and an unmapped name such as "btnNext" takes the first map
			// entry's property.
			if (cell != null)
			{
				propertyName = cell.OwningColumn.DataPropertyName;
			}
			else
			{
				propertyName = _Metadata.NamePropertyMap.ContainsKey(controlName) ? _Metadata.NamePropertyMap[controlName] : _Metadata.NamePropertyMap.First().Value;
			}

			// Keyed by this view and the target view name; when no destination matches the source
			// control, the first mapping is used.
			var viewMapping = ViewMappingProvider[new ViewMappingKey(View, nextViewName)];
			var sourceControl = new ControlInfo(controlName, propertyName);
			var map = viewMapping.DestinationControl(sourceControl) ?? viewMapping.ControlMapping.First().Value;

			viewInfo.ControlName = map.Name;
			viewInfo.Property = map.Property;
			viewInfo.Parameters = parameters;
			return viewInfo;
		}

		protected bool EscapeSequence()
		{
			// Closes whatever Save returns; true tells the caller the key was handled.
			_WaitCursor.Wait();
			Save();
			Close();
			return true;
		}

		public override bool OnCtrlS()
		{
			_WaitCursor.Wait();
			var success = Save();
			_WaitCursor.Default();
			if (!success)
			{
				Msg.Error(
					"There are crititcal errors in the data that will not allow it to be saved.  You will need to escape out of the form and fix the Critical errors in the validations in order to save the data.",
					"Critical Error must be corrected.");
			}
			return true;
		}

		public override bool OnCtrlZ()
		{
			_Undo.Pop();
			return true;
		}

		protected override bool OnEsc()
		{
			return EscapeSequence();
		}

		protected override bool OnF12()
		{
			// Returns false when comments are not allowed, so F12 is reported as unhandled.
			var canShowComments = CanShowComments;
			if (canShowComments)
			{
				ShowComments();
			}
			return canShowComments;
		}

		protected override void OnGotFocus(object sender, EventArgs e)
		{
			base.OnGotFocus(sender, e);
			// Focus re-arms the timer only while _ViewInfo is set, that is, before SelectItems has
			// run.
			if (_timer != null && _ViewInfo != null)
			{
				_timer.Enabled = true;
			}
		}

		protected override void OnLostFocus(object sender, EventArgs e)
		{
			base.OnLostFocus(sender, e);
			_ActiveView.Inactive();
		}


		protected override void OnClosing(object sender, CancelEventArgs e)
		{
			_WaitCursor.Wait();
			base.OnClosing(sender, e);
			// The undo stack is cleared after the base closing logic runs.
			_Undo.Clear();
		}

		public override bool Save()
		{
			// The variable holds success: a form that is not dirty returns true without
			// validating.
			var errors = !IsDirty;
			if (!errors)
			{
				// The same tag is passed to StopPreventSleep in finally, so sleep prevention ends
				// on every path.
				_Global.PowerMonitor.StartPreventSleep("EditMetadataForm.Save");
				try
				{
					_WaitCursor.Wait();
					_ToolTip.Set("Validating data...");
					// Saving is attempted only when OnValidate returns true; && skips
					// SaveValidationResults when OnSave returns false.
					errors = OnValidate();
					_ToolTip.Clear();
					if (errors)
					{
						_ToolTip.Set(_Metadata.SaveMsg);
						errors = OnSave() && _Global.SaveValidationResults();
						_ToolTip.Clear();
					}
					_WaitCursor.Default();
				}
				catch (Exception ex)
				{
					_WaitCursor.Default();
					// The caption is the current time; a message mentioning NETCFv35 is replaced
					// by fixed text, and the exception is rethrown after the tooltip clears.
					MessageBox.Show(
						string.Format("Data failed to save due to internal error. Please report this error:{0}.\r\nIf this 'out of storage' or memory error you may need to reset the EFR.",
							ex.Message.Contains("NETCFv35") ? "Error message unavailable, NETCFv35.Messages.EN.wm.cab not installed." : ex.Message), DateTime.Now.ToString());
					_ToolTip.Clear();
					throw;
				}
				finally
				{
					_Global.PowerMonitor.StopPreventSleep("EditMetadataForm.Save");
				}
			}
			// Returns the outcome, so OnCtrlS shows its critical-error message when saving fails.
			return errors;
		}


		protected virtual void SelectControl(Control selectedControl)
		{
			// Null is ignored; a MetadataTextBox also gets all its text selected.
			if (selectedControl != null)
			{
				selectedControl.Focus();
				var mtb = selectedControl as MetadataTextBox;
				if (mtb != null)
				{
					mtb.Select(0, mtb.TextLength);
				}
			}
		}

		protected virtual void SelectControls(IEnumerable<Control> selectedControls)
		{
			if (selectedControls != null)
			{
				if (selectedControls.Any())
				{
					// For controls [A, B, C], B and C get the error colours and A gets focus; an
					// empty list still posts the repaint.
					selectedControls.Skip(1).ForEach(ctrl =>
					{
						ctrl.BackColor = Theme.ErrorBackColor;
						ctrl.ForeColor = Theme.ErrorForeColor;
					});
					SelectControl(selectedControls.First());
				}
				BeginInvoke(new Action(Invalidate));
			}
		}

		private void SelectItems()
		{
			// Grid cells are reset before the new selection is applied.
			UnselectControls(EditControls);

			// The first join keeps only edit controls whose names are listed; the second reorders
			// them by ControlNames, so names ["b","a"] give [b, a] and the first listed name
			// leads.
			var controls = _ViewInfo.ControlNames != null ? EditControls.Join(_ViewInfo.ControlNames, control => control.Name, tag => tag, (control, tag) => control).ToList() : new List<Control>();

			if (controls.Any())
			{
				var viz = _ViewInfo.ControlNames.Join(controls, vr => vr, ctrl => ctrl.Name, (vr, ctrl) => ctrl).ToList();

				var vcs = viz.First() as IViewSelector;
				if (vcs != null)
				{
					// A control that implements IViewSelector receives the whole ViewInfo instead
					// of being focused and coloured.
					BeginInvoke(new Action<ViewInfo>(vcs.Select), _ViewInfo);
				}
				else
				{
					BeginInvoke(new Action<IEnumerable<Control>>(SelectControls), viz);
				}
			}
			_ViewInfo = null;
		}

		public virtual void ShowCommentsForm()
		{
			// The dialog is resolved with this form's comments, its title and a null site visit
			// sequence, and is shown modally.
			var form = Injector.Resolve<CommentsDlg>(Injector.IsParameter(CommentSources, "comments"),
				Injector.IsParameter(CommentsTitleText, "commentsTitle"),
				Injector.IsParameter(default(SiteVisitSequence?), "siteVisitSequence"));
			form.ShowDialog();
		}
		#region ValidationResult

		protected virtual bool CanShowValidationError()
		{
			// Only called when a ValidationResult was supplied; a result with no view name selects
			// nothing.
			return !string.IsNullOrEmpty(_ValidationResult.ViewName);
		}

		public void ShowValidationError()
		{
			if (CanShowValidationError())
			{
				UnselectControls(EditControls);

				var controls = EditControls.Join(_ValidationResult.ControlNames, control => control.Name, tag => tag, (control, tag) => control).ToList();

				if (controls.Any())
				{
					// Same ordering as SelectItems, so the first listed control decides between
					// IValidationErrorSelector and plain selection.
					var viz = _ValidationResult.ControlNames.Join(controls, vr => vr, ctrl => ctrl.Name, (vr, ctrl) => ctrl).ToList();

					var vcs = viz.First() as IValidationErrorSelector;
					if (vcs != null)
					{
						BeginInvoke(new Action<ValidationResult>(vcs.SelectValidationError), _ValidationResult);
					}
					else
					{
						BeginInvoke(new Action<IEnumerable<Control>>(SelectControls), viz);
					}
				}
			}
		}

		#endregion
		protected virtual void UnselectControls(IEnumerable<Control> controls)
		{
			// Only DataGrid controls are reset; each gets a default DataGridCell, which is row 0,
			// column 0.
			var grids = controls.OfType<DataGrid>();
			grids.ForEach(dgv => dgv.CurrentCell = new DataGridCell());
		}

		protected virtual bool OnSave()
		{
			// When a save is required, this stops the sleep prevention OnValidate started under
			// its own tag; the default reports success.
			if (_Global != null && _Global.MustSave() && _Global.PowerMonitor != null)
			{
				_Global.PowerMonitor.StopPreventSleep("EditMetadataForm.OnSave");
			}
			return true;
		}

		protected virtual bool OnValidate()
		{
			// When a save is required, this starts sleep prevention under a tag that OnSave stops;
			// the default reports the data as valid.
			if (_Global != null && _Global.MustSave() && _Global.PowerMonitor != null)
			{
				_Global.PowerMonitor.StartPreventSleep("EditMetadataForm.OnValidate");
			}
			return true;
		}

		public virtual bool Contains(Guid instanceId)
		{
			// True when any id in InstanceIds equals the given one.
			return InstanceIds.Any(id => id == instanceId);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is stopped before disposal so no tick posts work to a disposed form.
				if (_timer != null)
				{
					_timer.Enabled = false;
					_timer.Dispose();
					_timer = null;
				}
			}
			base.Dispose(disposing);
		}

		protected override bool CloseOnEscapeKey()
		{
			return true;
		}
		#endregion Methods 

		#region ICommentableView Members

		int ICommentableView.CurrentSequence
		{
			get { return base.CurrentSequence; }
		}

		#endregion
	}
}
