/*
 * An internal tool that runs its action against an untyped context object.
 */
namespace SYDAFEN.Common.UI.Tools
{
    using System;

    internal interface ITool
    {
        void Action(object context);
    }
}
