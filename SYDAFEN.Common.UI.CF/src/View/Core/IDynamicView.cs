/*
 * Builds a ViewInfo for a view chosen at runtime by type and name, with an optional instance id
 * and instance type, and exposes the view mapping provider.
 */
namespace SYDAFEN.Common.UI.View.Core
{
    using System;
    using System.Windows.Forms;
    using SYDAFEN.Common.Processor.View.Core;
    using ID = SYDAFEN.Common.Utility.DependencyInjection;

    public interface IDynamicView
    {
        IViewMappingProvider ViewMappingProvider { get; }

        UI.View.ViewInfo DynamicView(
            Type nextViewType,
            string nextViewName,
            Guid? instanceId,
            Type instanceType,
            params ID.InjectorParameter[] parameters);

        /// <summary>
        /// Same as the overload above but also takes a calling control; the trailing parameters are
        /// injector parameters.
        /// </summary>
        UI.View.ViewInfo DynamicView(
            Control callingControl,
            Type nextViewType,
            string nextViewName,
            Guid? instanceId,
            Type instanceType,
            params ID.InjectorParameter[] parameters);
    }
}
