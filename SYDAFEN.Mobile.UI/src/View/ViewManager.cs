/*
 * Controls which form is shown in the mobile UI. The public SwitchToView overloads queue the
 * switch on the main form's message loop and return null. InvokeSwitchToView then decides whether
 * leaving the current view for the home form must first show the validation list.
 * InnerSwitchToView resolves the form through the Injector, stores it as CurrentView, hands it
 * this manager and shows it. When the validation list is interposed, the intended destination is
 * kept in _nextViewType and _nextViewParameters and passed on to FormValidationList. ActiveForm
 * follows the active view through an IActiveView subscription, and SaveData validates and then
 * saves the global data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.UI.Forms.Ecology;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using Ninject.Infrastructure.Language;

namespace SYDAFEN.Mobile.UI.View
{
    internal class ViewManager : IViewManager, IViewSelector
    {
        private static readonly Type _HomeFormType = typeof(FormHome);
        private static readonly Type _ToggleFormType = typeof(ToggleForm);
        private readonly IGlobal _global;
        private readonly IViewMetadataProvider _viewMetadataProvider;
        private readonly IWaitCursor _waitCursor;
        private IDataGlobal _dataGlobal;
        /// <summary>
        /// Together with _nextViewType, this holds the destination that FormValidationList receives
        /// when validation results are shown before a switch.
        /// </summary>
        private InjectorParameter[] _nextViewParameters;
        private Type _nextViewType;

        public ViewManager(IWaitCursor waitCursor, IGlobal global, IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider)
        {
            _waitCursor = waitCursor;
            _global = global;
            _viewMetadataProvider = viewMetadataProvider;
            // The subscription keeps ActiveForm in step with the active view reported through
            // OnActiveViewChanged.
            activeView.Subscribe(OnActiveViewChanged);
        }

        #region IViewManager Members

        public BaseForm CurrentViewForm
        {
            get { return (BaseForm) CurrentView; }
        }

        public string CurrentViewName
        {
            // CurrentViewName dereferences CurrentViewForm, so it requires a current view to
            // exist.
            get { return CurrentViewForm.Name; }
        }

        private IDataGlobal DataGlobal
        {
            // IDataGlobal is resolved lazily on first use and then cached in _dataGlobal.
            get { return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>()); }
        }

        #endregion

        #region IViewSelector Members

        public BaseForm ActiveForm { get; set; }

        #endregion

        #region IViewManager Members

        public ContainerControl CurrentView { get; private set; }

        public SYDAFEN.Common.UI.View.Core.IHandleEscapeKey CurrentViewEscHandler
        {
            get { return CurrentView as BaseForm; }
        }

        public void Reset()
        {
            ShowProjectView();
        }

        /// <summary>
        /// SaveData returns true when nothing needs saving or when the user answers no to the
        /// prompt. It returns false when validation fails or when Save reports failure. The wait
        /// cursor is reset to the default on every path.
        /// </summary>
        public bool SaveData(bool promptForSave)
        {
            _waitCursor.Wait();
            var isSaveSuccessful = true;
            if (_global.MustSave())
            {
                if (!promptForSave || Msg.YN("Do you want to save your changes?"))
                {
                    isSaveSuccessful = _global.Validate();
                    if (isSaveSuccessful)
                    {
                        isSaveSuccessful = _global.Save();
                        if (!isSaveSuccessful)
                        {
                            MessageBox.Show("The data could not be saved due to an internal error.", "Save Failure",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        // The cursor is reset before the message box opens, so the dialog is not
                        // shown under a wait cursor.
                        _waitCursor.Default();
                        MessageBox.Show(
                            "There is invalid data that must be corrected before it can be saved.  Please correct the fatal validations",
                            "Invalid Data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            _waitCursor.Default();
            return isSaveSuccessful;
        }

        #endregion

        #region IViewSelector Members

        public void Select(ViewInfo viewInfo)
        {
            // Passing the ViewInfo under the name "viewInfo" also stops InnerSwitchToView from
            // adding the current site visit sequence to a ToggleForm.
            InnerSwitchToView(viewInfo.ViewType, Injector.IsParameter(viewInfo, "viewInfo"));
        }

        public void SetViewInfo()
        {
            //Not used for ipaq
        }

        public void ShowCreateQaProjectView()
        {
            InnerSwitchToView(typeof(FormSiteList),
                new InjectorParameter("selectionType", SiteListType.Qa));
        }

        public void ShowCreateNSampleView()
        {
            InnerSwitchToView(typeof(FormSiteList),
                new InjectorParameter("selectionType", SiteListType.Nsample));
        }

        public void ShowHomeOrValidationResults()
        {
            // There are three cases. If the validation view is not showing and there are no
            // results, the home view is shown. If it is not showing but results exist, the
            // validation list is shown with home as the next view. If the validation view is
            // already showing, nothing happens.
            if (!_global.ValidationViewShowing && !ViewSpecificValidations().Any())
            {
                ShowHomeView();
            }
            else if (!_global.ValidationViewShowing)
            {
                _nextViewType = typeof(FormHome);
                // Unlike InvokeSwitchToView, which stores the caller's own parameters, this stores
                // a one-element array whose parameter holds an empty parameter array.
                _nextViewParameters = new[] {Injector.IsParameter(new InjectorParameter[0], "nextViewParameters")};
                ShowValidationView();
            }
        }

        public void ShowHomeView()
        {
            InnerSwitchToView<FormHome>();
        }

        public void ShowProjectView()
        {
            InnerSwitchToView(typeof(FormSiteList),
                new InjectorParameter("selectionType", SiteListType.SiteList));
        }

        public void ShowValidationError<TView>(ValidationResult validationResult) where TView : ContainerControl
        {
            // This overload skips only null or empty view names, while the overload it calls skips
            // names that are whitespace as well.
            if (!string.IsNullOrEmpty(validationResult.ViewName))
            {
                ShowValidationError(typeof(TView), validationResult);
            }
        }

        public void ShowValidationError(Type viewType, ValidationResult validationResult)
        {
            try
            {
                if (!validationResult.ViewName.IsNullOrWhiteSpace())
                {
                    // The switch happens synchronously here rather than through BeginInvoke, so
                    // CurrentView already holds the new form on the next line. If resolving
                    // throws, CurrentView stays null and the catch removes the result.
                    CurrentView = null;
                    InnerSwitchToView(viewType, Injector.IsParameter(validationResult, "validationResult"));
                    var editMetadataForm = CurrentView as EditMetadataForm;
                    if (editMetadataForm != null && validationResult.InstanceId != Guid.Empty)
                    {
                        // The result is removed only when neither its InstanceId nor any of its
                        // own InstanceIds is among the form's InstanceIds. The cast to
                        // IdSelfTracking throws when the result is not of that type, and the catch
                        // then removes the result as well.
                        if (editMetadataForm.InstanceIds.All(id => id != validationResult.InstanceId))
                        {
                            if (!editMetadataForm.InstanceIds.Join(((IdSelfTracking) validationResult).InstanceIds,
                                vi => vi, vr => vr,
                                (vi, vr) => vr).Any())
                            {
                                RemoveInvalidValidation(validationResult);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                RemoveInvalidValidation(validationResult);
            }
        }

        /// <summary>
        /// Raises OnValidationOccurred for the result, deletes it, returns to the home view, logs
        /// the rule and instance, and then informs the user by a message box and a tooltip.
        /// </summary>
        private void RemoveInvalidValidation(ValidationResult validationResult)
        {
            _waitCursor.Default();
            var validationManager = Injector.Resolve<ValidationManager>();
            validationManager.OnValidationOccurred(validationResult);
            validationManager.DeleteValidation(validationResult);
            ShowHomeView();
            Log.Error(string.Format(
                "Validation Result for rule {0} did not find a matching instance id of {1} or was missing imporant information.The type is {2} and was deleted.",
                validationResult.ValidationId,
                validationResult.InstanceId,
                validationResult.InstanceType.FullName
                ));
            Msg.Info("The validation is invalid and has been removed.", "Invalid Validation");
            Injector.Resolve<IToolTipChange>()
                .Set("The validation was invalid and was removed.");
        }

        public ContainerControl SwitchToView(ViewInfo viewInfo)
        {
            return SwitchToView(viewInfo.ViewType, Injector.IsParameter(viewInfo, "viewInfo"));
        }

        public ContainerControl SwitchToView<TView>(params InjectorParameter[] parameters) where TView : ContainerControl
        {
            return SwitchToView(typeof(TView), parameters);
        }

        public ContainerControl SwitchToView(Type viewType, params InjectorParameter[] parameters)
        {
            // The switch is queued on the main form's thread, and the method returns null at once.
            // ShowValidationView therefore sets CurrentView to null until the queued switch runs
            // and assigns the real form.
            FormMainMenu._MainForm.BeginInvoke(new Action<Type, InjectorParameter[]>(InvokeSwitchToView),
                viewType, parameters);
            return null;
        }

        /// <summary>
        /// Switches to view.
        /// </summary>
        /// <typeparam name="TView">The type of the view.</typeparam>
        private void InnerSwitchToView<TView>()
            where TView : ContainerControl
        {
            InnerSwitchToView(typeof(TView));
        }

        private void InnerSwitchToView(Type viewType, params InjectorParameter[] parameters)
        {
            _waitCursor.Wait();
            // A current site visit sequence is added only for views derived from ToggleForm, and
            // only when the caller supplied no viewInfo, instanceId or siteVisitSequence.
            // InnerSwitchToView<TView> passes an empty, non-null array, so it still qualifies.
            if (parameters != null && viewType.GetAllBaseTypes().Any(type => type == _ToggleFormType) && parameters.All(parameter => parameter.Name != "viewInfo" && parameter.Name != "instanceId" && parameter.Name != "siteVisitSequence"))
            {
                var list = parameters.ToList();
                list.Add(Injector.IsParameter(SiteVisitSequence.Current, "siteVisitSequence"));
                parameters = list.ToArray();
            }
            // The view is resolved with parameters only when there are some. The cast requires
            // every resolved view to be a BaseForm.
            CurrentView = (BaseForm)(parameters != null && parameters.Any() ? Injector.Resolve(viewType, parameters) : Injector.Resolve(viewType));
            CurrentViewForm.ViewManager = this;
            CurrentViewForm.Show();
            _waitCursor.Default();
        }

        private void InvokeSwitchToView(Type viewType, params InjectorParameter[] parameters)
        {
            // The validation check runs only when parameters are non-null, none is named
            // siteVisitSequence, and ValidateCurrentView approves the move.
            var validateView = parameters != null && parameters
                .All(parameter => parameter.Name != "siteVisitSequence") &&
                ValidateCurrentView(viewType);
            if (validateView)
            {
                _nextViewType = viewType;
                _nextViewParameters = parameters;
                // When no view-specific results exist, validateView becomes false and the
                // requested view is opened directly.
                validateView = ShowValidationView();
            }
            if (!validateView)
            {
                InnerSwitchToView(viewType, parameters);
            }
        }

        private void OnActiveViewChanged(ActiveViewPayload payload)
        {
            // A null payload clears ActiveForm.
            ActiveForm = payload != null ? (BaseForm)payload.Control : null;
        }

        private bool ShowValidationView()
        {
            var results = ViewSpecificValidations();
            var viewResultsExist = results.Any();
            if (viewResultsExist)
            {
                // The destination type is passed by its assembly-qualified name together with its
                // parameters, so FormValidationList can continue to it afterwards.
                CurrentView = SwitchToView<FormValidationList>(
                    Injector.IsParameter(results, "validationResults"),
                    Injector.IsParameter(_nextViewType.AssemblyQualifiedName, "nextViewType"),
                    Injector.IsParameter(_nextViewParameters, "nextViewParameters"));
            }
            return viewResultsExist;
        }

        private bool ValidateCurrentView(Type viewType)
        {
            // The check is true only when moving to the home form from an existing view other than
            // FormHome, FormCloseSurvey, FormValidationList or FormSiteList.
            return CurrentView != null && viewType == _HomeFormType && !(CurrentView is FormHome) &&
                   !(CurrentView is FormCloseSurvey) && !(CurrentView is FormValidationList) && !(CurrentView is FormSiteList);
        }

        private IEnumerable<ValidationResult> ViewSpecificValidations()
        {
            var editMetadataForm = CurrentView as EditMetadataForm;
            // When the current view is not an EditMetadataForm, all global results are returned
            // unfiltered.
            var validationResults = _global.ValidationResults.ToList();
            if (_global.ValidationResults.Any() && editMetadataForm != null)
            {
                var viewName = _viewMetadataProvider[CurrentView.GetType()].NameOfView;
                // Any view whose name contains "Tree", except "Tree And Shrub", counts as a tree
                // view. It then matches every result whose view name contains "Tree", other than
                // "Tree And Shrub". Every other view, "Tree And Shrub" included, matches only
                // results with exactly its own view name.
                var isTreeView = viewName.Contains("Tree") && viewName != "Tree And Shrub";
                var validationInstanceIds = editMetadataForm.InstanceIds;
                // A result with an empty InstanceId passes the instance check for any form.
                // Otherwise its InstanceId must be one of the form's InstanceIds.
                validationResults = validationResults.Where(
                    result => result.ViewName != null && (isTreeView && result.ViewName.Contains("Tree") && result.ViewName != "Tree And Shrub" || result.ViewName == viewName) &&
                              (result.InstanceId == Guid.Empty || validationInstanceIds.Contains(result.InstanceId))).ToList();
            }

            return validationResults;
        }

        #endregion
    }
}
