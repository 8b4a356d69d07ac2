/*
 * Orders log levels from Debug at 1 to Fatal at 5, rising with severity.
 */
namespace SYDAFEN.Common.Utility.Logging
{
    public enum LogSeverity
    {
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Fatal = 5
    }
}
