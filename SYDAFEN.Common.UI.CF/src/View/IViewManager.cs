/*
 * View navigation contract. It exposes the current view, its name and the active form. It switches
 * views by runtime type, generic type or ViewInfo, and it opens the fixed home, project and QA
 * project views. It also directs a validation error to a given view and saves data.
 */
namespace SYDAFEN.Common.UI.View
{
    using System;
    using System.Windows.Forms;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.UI.Forms;

    public interface IViewManager : IViewSelector
    {
        string CurrentViewName { get; }

        ContainerControl CurrentView { get; }

        BaseForm ActiveForm { get; }

        void Reset();

        void SetViewInfo();

        void ShowCreateQaProjectView();

        void ShowHomeOrValidationResults();

        void ShowHomeView();

        void ShowProjectView();

        void ShowValidationError(Type viewType, ValidationResult validationResult);

        /// <summary>
        /// The generic forms constrain TView to ContainerControl at compile time; the Type
        /// overloads take any Type.
        /// </summary>
        void ShowValidationError<TView>(ValidationResult validationResult) where TView : ContainerControl;

        /// <summary>
        /// Each SwitchToView overload returns a ContainerControl, and injector parameters are
        /// passed through as given.
        /// </summary>
        ContainerControl SwitchToView(Type viewType, params InjectorParameter[] parameters);

        ContainerControl SwitchToView<TView>(params InjectorParameter[] parameters) where TView : ContainerControl;

        ContainerControl SwitchToView(ViewInfo viewInfo);

        bool SaveData(bool promptForSave);
    }
}
