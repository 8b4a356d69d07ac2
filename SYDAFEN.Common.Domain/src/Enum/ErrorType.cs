/*
 * Names problem kinds stored in a single byte, from None at 0 through QaTotalScore at 6.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    public enum ErrorType : byte
    {
        None = 0,
        Warning = 1,
        Error = 2,
        Fatal = 3,
        Critical = 4,
        QualityAssurance = 5,
        QaTotalScore = 6
    }
}
