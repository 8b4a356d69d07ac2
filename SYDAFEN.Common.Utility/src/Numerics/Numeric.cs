namespace SYDAFEN.Common.Utility.Numerics
{
    /// <summary>
    /// Kinds of numeric input accepted.
    /// </summary>
    public enum Numeric
    {
        /// <summary>
        /// Any acceptable decimal value
        /// </summary>
        Decimal,

        /// <summary>
        /// Any integral number, positive, negative or zero
        /// </summary>
        Integral,

        /// <summary>
        /// Any floating point number positive,  negative or zero
        /// </summary>
        FloatingPoint,

        /// <summary>
        /// Positive floating point number
        /// </summary>
        PosFloatingPoint,

        /// <summary>
        /// Positive integral number
        /// </summary>
        PosIntegral,

        /// <summary>
        /// Greater than zero number, Inegral and Floating point
        /// </summary>
        GreaterThanZeroIntegral,

        /// <summary>
        /// Day, month, year and two-digit year of a date (the desktop grid's date columns).
        /// </summary>
        D, M, Y, y,
    }

    /// <summary>
    /// Each constant is one tenth of the rounding step its name suggests; for example
    /// SINGLE_DECIMAL_TOLERANCE is 0.01, while one decimal place is a step of 0.1.
    /// </summary>
    public static class NumericConstant
    {
        public const float SINGLE_DECIMAL_TOLERANCE = 0.01f;
        public const float TWO_DECIMAL_TOLERANCE = 0.001f;
        public const float THREE_DECIMAL_TOLERANCE = 0.0001f;
        public const float FOUR_DECIMAL_TOLERANCE = 0.00001f;
        public const float FIVE_DECIMAL_TOLERANCE = 0.000001f;
    }
}
