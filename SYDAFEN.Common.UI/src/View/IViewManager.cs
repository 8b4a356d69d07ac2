/*
 * Declares the view-switching contract for the UI: showing fixed screens, switching to views by
 * runtime type, generic type or ViewInfo, showing a validation error in a given view, and saving
 * data. Because it extends IViewSelector, any manager can also select a view from a ViewInfo.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.View
{
    public interface IViewManager : IViewSelector
    {
        void Reset();
        void SetViewInfo();

        void ShowCreateQaProjectView();

        void ShowHomeOrValidationResults();
        void ShowHomeView();
        void ShowProjectView();

        void ShowValidationError(Type viewType, ValidationResult validationResult);
        /// <summary>
        /// The generic forms restrict the view type to ContainerControl, the same type that
        /// SwitchToView returns.
        /// </summary>
        void ShowValidationError<TView>(ValidationResult validationResult) where TView : ContainerControl;
        ContainerControl SwitchToView(Type viewType, params InjectorParameter[] parameters);
        ContainerControl SwitchToView<TView>( params InjectorParameter[] parameters ) where TView : ContainerControl;
        ContainerControl SwitchToView(ViewInfo viewInfo);
        bool SaveData(bool promptForSave);

        string CurrentViewName { get; }
        IHandleEscapeKey CurrentViewEscHandler { get; }
    }

    public interface IViewSelector
    {
        void Select( ViewInfo viewInfo );
    }
}
