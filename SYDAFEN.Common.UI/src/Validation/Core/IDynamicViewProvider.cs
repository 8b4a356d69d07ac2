/*
 * Declares a lookup from view tags to types, with a registration check and reverse naming.
 */
using System;

namespace SYDAFEN.Common.UI.Validation.Core
{
    public interface IDynamicViewProvider
    {
        Type this[string tag] { get; }
        bool IsRegistered( string viewTag );
        string Name( Type type );
    }
}
