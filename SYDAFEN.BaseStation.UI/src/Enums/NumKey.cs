/*
 * Internal three-value key numbered from zero, which includes an explicit NULL member.
 */
namespace SYDAFEN.BaseStation.UI.Enums
{
    internal enum NumKey
    {
        Header,
        Ecology,
        NULL
    }
}
