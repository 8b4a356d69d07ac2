/*
 * A flag set of character classes. Single bits combine with OR, and Integral and CodedFloat are
 * preset combinations.
 */
using System;

namespace SYDAFEN.Common.Utility.Strings
{
    [Flags]
    public enum CharType
    {
        Letter          = 0x00000001,
        Number          = 0x00000002,
        Upper           = 0x00000004,
        Lower           = 0x00000008,
        Dash            = 0x00000010,
        Period          = 0x00000020,
        ForwardSlash    = 0x00000040,
        BackSlash       = 0x00000080,
        Comma           = 0x00000100,
        QuestionMark    = 0x00000200,
        AlphaNumeric    = 0x00000400,
        Float           = 0x00000800,
        DashAlphaNumeric= 0x00001000,
    
        //Composite Types
        Integral        = Number | Dash,
        /// <summary>
        /// Integral is Number | Dash, which is 0x12. CodedFloat works out to 0x27 from the bits
        /// 0x1, 0x2, 0x4 and 0x20.
        /// </summary>
        CodedFloat      = Letter | Number | Upper | Period
    }
}
