/*
 * Maps view tags to view types, maps types back to names, and checks whether a tag is registered.
 */
namespace SYDAFEN.Common.UI.Validation.Core
{
    using System;

    public interface IDynamicViewProvider
    {
        Type this[string tag] { get; }

        bool IsRegistered(string viewTag);


        string Name(Type type);
    }
}
