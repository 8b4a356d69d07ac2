/*
 * Declares a contract for opening a view chosen at runtime by type and name, optionally for an
 * instance id and type, with injector parameters.
 */
#region Using

using System;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

using System.Windows.Forms;

#endregion

namespace SYDAFEN.Common.UI.View.Core
{
    public interface IDynamicView
    {
        IViewMappingProvider ViewMappingProvider { get; }
        ViewInfo DynamicView(Type nextViewType, string nextViewName, Guid? instanceId, Type instanceType,
                             params InjectorParameter[] parameters);

        /// <summary>
        /// Same as the overload above, but it also receives a calling control.
        /// </summary>
        ViewInfo DynamicView(Control callingControl, Type nextViewType, string nextViewName, Guid? instanceId,
                             Type instanceType, params InjectorParameter[] parameters);
    }
}
