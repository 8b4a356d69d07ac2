using System;

namespace SYDAFEN.Common.Utility.Strings {
    /// <summary>
    /// Character types used in validation.
    /// </summary>
    [Flags]
    public enum CharType {
        Letter = 0x1,
        Number = 0x2,
        Upper = 0x4,
        Lower = 0x8,
        Dash = 0x10,
        Period = 0x20,
        ForwardSlash = 0x40,
        BackSlash = 0x80,
        Comma = 0x100,
        QuestionMark = 0x200,
        AlphaNumeric = 0x400,
        Float = 0x800,
        DashAlphaNumeric = 0x1000,
        /// <summary>
        /// Composite values are bitwise ORs of single flags: 0x12 = Number 0x2 | Dash 0x10; 0x27 =
        /// 0x1 | 0x2 | 0x4 | 0x20.
        /// </summary>
        Integral = 0x12, // Integral = Number, Dash
        CodedFloat = 0x27, //CodedFloat = Letter, Number, Upper, Period
    }
}
