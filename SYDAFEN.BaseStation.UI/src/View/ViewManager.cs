/*
 * Hosts one screen at a time inside a parent control and routes navigation, saving and
 * validation-error display through it. The navigation methods end in SwitchToView, which disposes
 * the current BaseControl and resolves the new one through the Injector with named parameters. It
 * then stacks the new view below the parent's other children and publishes a validation change
 * once validation events are unpaused. Select and ShowValidationError go through LoadView, which
 * refuses to switch when no site visit is selected, then pick controls in the loaded view by name
 * and defer focusing them with BeginInvoke. A validation result that cannot be matched to the
 * loaded view, or that throws while being shown, is deleted and the home view is shown instead.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.BaseStation.UI.Controls.Site;
using Ninject.Infrastructure.Language;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.View
{
    /// <summary>
    /// Serves both as view manager and as view selector; the selector role is Select, which opens a
    /// view from a ViewInfo and focuses a named control in it.
    /// </summary>
    internal class ViewManager : IViewManager, IViewSelector
    {
        private readonly IGlobal _global;
        private readonly IWaitCursor _waitCursor;

        /// <summary>
        /// The project view is shown during construction, so Parent must already be a usable
        /// container. _waitCursor has to be assigned before that call because SwitchToView uses it.
        /// </summary>
        public ViewManager(IWaitCursor waitCursor, IGlobal global, Control parent)
        {
            _waitCursor = waitCursor;
            _global = global;
            Parent = parent;

            ShowProjectView();
        }

        /// <summary>
        /// Null while no view is loaded, so callers must check before forwarding the Escape key.
        /// </summary>
        public IHandleEscapeKey CurrentViewEscHandler => CurrentView;

        protected Controls.Core.BaseControl CurrentView { get; private set; }

        /// <summary>
        /// For an EditMetadataControl this reports its View value rather than the control Name.
        /// With no current view it returns an empty string, not null.
        /// </summary>
        public string CurrentViewName
        {
            get
            {
                if (CurrentView != null)
                {
                    if (CurrentView is EditMetadataControl)
                    {
                        return (CurrentView as EditMetadataControl).View;
                    }

                    return CurrentView.Name;
                }

                return string.Empty;
            }
        }

        public Control Parent { get; }

        private IEnumerable<Control> ValidationControls { get; set; }

        /// <summary>
        /// Returns null without switching when no site visit is selected, after telling the user.
        /// Select and ShowValidationError both stop on that null.
        /// </summary>
        public object LoadView(Type viewType, params InjectorParameter[] parameters)
        {
            Control ctrl = null;

            if (_global.SiteVisitId == null)
            {
                MessageBox.Show("Please select a sample site visit.");
            }
            else
            {
                ctrl = SwitchToView(viewType, parameters);
            }

            return ctrl;
        }
        /// <summary>
        /// ToList takes a snapshot, and each UserControl's disposal and removal is queued with
        /// BeginInvoke to run later on the UI thread. A view added after this call, such as the one
        /// Reset shows next, is not in the snapshot and stays.
        /// </summary>
        private void RemoveAllViews()
        {
            Parent.Controls
                .OfType<UserControl>()
                .ToList()
                .ForEach(ctrl =>
                {
                    ctrl.BeginInvoke(
                        new Action(() =>
                        {
                            ctrl.Dispose();
                            Parent.Controls.Remove(ctrl);
                        }
                    ));
                }
            );
        }
        /// <summary>
        /// The queued removals run after ShowProjectView has already placed the new project view.
        /// </summary>
        public void Reset()
        {
            RemoveAllViews();
            ShowProjectView();
        }

        /// <summary>
        /// Returns true when nothing needs saving or the user answers No to the prompt; it returns
        /// false only when validation or the save itself fails. With promptForSave false, pending
        /// data is validated and saved without asking.
        /// </summary>
        public bool SaveData(bool promptForSave)
        {
            _waitCursor.Wait();

            var saveSuccess = true;
            // Commit runs first so that MustSave and Validate see whatever the current view
            // commits.
            CurrentView?.Commit();

            if (_global.MustSave())
            {
                if (!promptForSave || DialogResult.Yes == MessageBox.Show(
                    "Do you want to save your changes?",
                    "Exiting site.",
                    MessageBoxButtons.YesNo)
                )
                {
                    saveSuccess = _global.Validate();
                    if (saveSuccess)
                    {
                        saveSuccess = _global.Save();
                        if (!saveSuccess)
                        {
                            MessageBox.Show(
                                "The data could not be saved due to an internal error.",
                                "Save Failure",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                            );
                        }
                    }
                    else
                    {
                        // Restores the normal cursor before the modal message box, so the box is
                        // not shown under the wait cursor.
                        _waitCursor.Default();
                        MessageBox.Show(
                            "There is invalid data that must be corrected before it can be saved.  " +
                                "Please correct the fatal validations",
                            "Invalid Data",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                    }
                }
            }

            // Reached on every path, so the cursor is restored whether or not anything was saved.
            _waitCursor.Default();

            return saveSuccess;
        }

        public void Select(ViewInfo viewInfo)
        {
            // The instance id and instance type name come first as named parameters; any extra
            // ViewInfo parameters are appended after them.
            var parameters = new[]
            {
                Injector.IsParameter(viewInfo.InstanceId, "instanceId"),
                Injector.IsParameter(viewInfo.InstanceType.Name, "instanceType")
            };

            parameters = (viewInfo.Parameters == null ? (
                    (IEnumerable<InjectorParameter>) parameters
                ) : parameters.Concat(viewInfo.Parameters)
            ).ToArray();

            var ctrl = (MetadataControl)LoadView(viewInfo.ViewType, parameters);
            if (ctrl == null)
            {
                return;
            }

            var controls = ctrl.EditControls;

            // Only DataGridView selections are cleared before the new selection is made.
            UnselectControls(controls);

            // Single throws when no edit control, or more than one, has the requested name.
            var selected = controls.Single(control => control.Name == viewInfo.ControlName);
            // Selection is queued with BeginInvoke so it runs on the UI thread after this call
            // returns. A control that is itself a selector receives the whole ViewInfo so it can
            // select further within itself.
            if (selected is IViewSelector selector)
            {
                ctrl.BeginInvoke(new Action<ViewInfo>(selector.Select), viewInfo);
            }
            else
            {
                ctrl.BeginInvoke(new Action<Control>(SelectControl), selected);
            }
        }

        private void SelectControl(Control selectedControl)
        {
            selectedControl.Select();
        }

        /// <summary>
        /// Expects at least one control, because First throws on an empty sequence. The first
        /// control gets selection and focus, and every later one is painted with the theme's error
        /// colours.
        /// </summary>
        private void SelectControls(IEnumerable<Control> controls)
        {
            ValidationControls = controls;

            controls.Skip(1).ForEach(ctrl =>
            {
                ctrl.BackColor = Theme.ErrorBackColor;
                ctrl.ForeColor = Theme.ErrorForeColor;
            });

            var selected = (controls.First() as Control);
            selected.Select();
            selected.Focus();
        }

        /// <summary>
        /// Sizes the current view to the parent's size plus 25 pixels of width; an 800 by 600
        /// parent gives an 825 by 600 view. Does nothing when no view is loaded.
        /// </summary>
        public void SetViewInfo()
        {
            if (CurrentView != null)
            {
                Size size = Parent.Size;
                size.Width += 25;
                CurrentView.ClientSize = size;
            }
        }

        public void ShowCreateQaProjectView()
        {

        }

        /// <summary>
        /// The main window keeps the validation results listed beside the screen, so going home
        /// does not need to pass through a results view first.
        /// </summary>
        public void ShowHomeOrValidationResults()
        {
            ShowHomeView();
        }

        /// <summary>
        /// Both site-tree flags are cleared only after the home view has been created, so its
        /// construction still sees their previous values.
        /// </summary>
        public void ShowHomeView()
        {
            SwitchToView<CtrlHomeNfi>();
            _global.SelectingSiteTreeCandidates = _global.OnlyShowSiteTrees = false;
        }

        public void ShowProjectView()
        {
            SwitchToView<CtrlProject>();
        }

        /// <summary>
        /// Does nothing unless the result carries an instance type and a non-blank view name. Any
        /// exception while showing it, including a failed cast of the result to IdSelfTracking,
        /// leads to the result being removed as invalid.
        /// </summary>
        public void ShowValidationError(Type viewType, ValidationResult validationResult)
        {
            if (validationResult.InstanceType != null &&
                !validationResult.ViewName.IsNullOrWhiteSpace()
            )
            {
                try
                {
                    var ctrl = LoadView(
                        viewType,
                        new[]
                        {
                            Injector.IsParameter(validationResult.InstanceId, "instanceId"),
                            Injector.IsParameter(
                                validationResult.InstanceType.Name,
                                "instanceType"
                            )
                        }
                    ) as EditMetadataControl;

                    // Treats the result as stale when it names a non-empty instance id that is not
                    // among the loaded view's InstanceIds and shares no id with the result's own
                    // InstanceIds list. An empty instance id, or a view that did not load as an
                    // EditMetadataControl, skips this check.
                    if (validationResult.InstanceId != Guid.Empty && ctrl != null &&
                        ctrl.InstanceIds.All(id => id != validationResult.InstanceId) &&
                        !ctrl.InstanceIds.Join(((IdSelfTracking)validationResult).InstanceIds, vi => vi, vr => vr, (vi, vr) => vr).Any()
                    )
                    {
                        RemoveInvalidValidation(validationResult);
                        return;
                    }

                    // Covers both cases: no site visit is selected, or the loaded view is not an
                    // EditMetadataControl.
                    if (ctrl == null)
                    {
                        return;
                    }

                    var ctrls = ctrl.EditControls;
                    UnselectControls(ctrls);

                    // Keeps the edit controls whose names appear in ControlNames, and the next
                    // join reorders them into ControlNames order. For example, names b then a
                    // against edit controls a, b, c give a, b here and b, a below.
                    var controls = ctrls.Join(validationResult.ControlNames,
                        control => control.Name,
                        tag => tag,
                        (control, tag) => control
                    ).ToList();

                    if (controls.Any())
                    {
                        var valCtrls = validationResult.ControlNames.Join(
                            controls,
                            vr => vr,
                            control => control.Name,
                            (vr, control) => control
                        );

                        // When the first control can show the result itself, it does so. The rest
                        // go to SelectControls, queued to run after it, where the first of them is
                        // focused and the others are coloured.
                        if (valCtrls.First() is IValidationErrorSelector selector)
                        {
                            selector.SelectValidationError(validationResult);

                            var others = valCtrls.Skip(1)
                                ?.ToList();

                            if (others.Any())
                            {
                                others.First().BeginInvoke(new Action<IEnumerable<Control>>(SelectControls), others);
                            }
                        }
                        else
                        {
                            SelectControls(valCtrls);
                        }
                    }
                }
                catch (Exception)
                {
                    RemoveInvalidValidation(validationResult);
                }
            }
        }

        /// <summary>
        /// Restores the cursor, reports and then deletes the result through the validation manager,
        /// returns to the home view, and only then logs and tells the user. The log reads
        /// InstanceType.FullName, so the caller must have checked that InstanceType is non-null, as
        /// ShowValidationError does.
        /// </summary>
        private void RemoveInvalidValidation(ValidationResult validationResult)
        {
            _waitCursor.Default();
            var valMgr = Injector.Resolve<ValidationManager>();
            valMgr.OnValidationOccurred(validationResult);
            valMgr.DeleteValidation(validationResult);
            ShowHomeView();

            Log.Error(
                $"Validation Result for rule {validationResult.ValidationId} did not " +
                $"find a matching instance id of {validationResult.InstanceId} or was " +
                $"missing imporant information." +
                $"The type is {validationResult.InstanceType.FullName} and was deleted."
            );

            Msg.Info("The validation is invalid and has been removed.", "Invalid Validation");

            Injector.Resolve<IToolTipChange>().Set(
                "The validation was invalid and was removed."
            );
        }

        public void ShowValidationError<TView>(ValidationResult validationResult)
            where TView : ContainerControl
        {
            ShowValidationError(typeof(TView), validationResult);
        }

        public ContainerControl SwitchToView<TView>(params InjectorParameter[] parameters)
            where TView : ContainerControl
        {
            return SwitchToView(typeof(TView), parameters);
        }

        /// <summary>
        /// Passes the whole ViewInfo as a single parameter named viewInfo, so a ToggleControl view
        /// also gets the current site visit sequence added.
        /// </summary>
        public ContainerControl SwitchToView(ViewInfo viewInfo)
        {
            return SwitchToView(viewInfo.ViewType, Injector.IsParameter(viewInfo, nameof(viewInfo)));
        }

        /// <summary>
        /// Validation events are paused while the old view is torn down and the new one is built.
        /// After unpausing, a single change with a null argument is published.
        /// </summary>
        public ContainerControl SwitchToView(Type viewType, params InjectorParameter[] parameters)
        {
            var valMgr = Injector.Resolve<ValidationManager>();
            valMgr.PausePublishEvents = true;

            _waitCursor.Wait();

            // The old view is hidden, disposed and removed before the new one is resolved, so the
            // new view's position is worked out without it.
            if (CurrentView != null)
            {
                CurrentView.Visible = false;
                CurrentView.Dispose();
                Parent.Controls.Remove(CurrentView);
                CurrentView = null;
            }

            // For views derived from ToggleControl, the current site visit sequence is added
            // unless the caller already passed an instanceId or siteVisitSequence parameter. With
            // no parameters at all, it is always added.
            if (viewType.GetAllBaseTypes().Any(baseType => baseType == typeof(ToggleControl)))
            {
                if (parameters.All(parameter => parameter.Name != "instanceId" && parameter.Name != "siteVisitSequence"))
                {
                    var p = parameters.ToList();
                    p.Add(Injector.IsParameter(SiteVisitSequence.Current, "siteVisitSequence"));
                    parameters = p.ToArray();
                }
            }

            // Resolves without arguments only when the parameter list is empty. The cast throws if
            // the resolved object is not a BaseControl.
            CurrentView = (BaseControl)(parameters.Any() ?
                Injector.Resolve(viewType, parameters) :
                Injector.Resolve(viewType)
            );

            CurrentView.ViewManager = this;

            // Places the view below the parent's remaining children by summing their heights,
            // taken before the view itself is added; children 30 and 40 pixels high put it at Y
            // 70.
            var controls = Parent.Controls.Cast<Control>();
            var loc = CurrentView.Location;
            loc.Y = controls
                .Sum(label => label.Height);
            CurrentView.Location = loc;

            Parent.Controls.Add(CurrentView);
            Parent.Visible = true;

            // Runs after CurrentView is set, so the resize applies to the new view.
            SetViewInfo();

            CurrentView.Visible = true;
            CurrentView.Select();
            CurrentView.Focus();

            _waitCursor.Default();

            valMgr.PausePublishEvents = false;
            Injector.Resolve<IValidationChange>().Publish(null);

            return CurrentView;
        }

        /// <summary>
        /// Only DataGridView instances are touched; other controls keep their selection state.
        /// </summary>
        private static void UnselectControls(IEnumerable<Control> controls)
        {
            controls
                .OfType<DataGridView>()
                .ForEach(dgv => dgv.ClearSelection());
        }
    }
}
