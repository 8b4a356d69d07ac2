/*
 * Names numeric categories in the Numeric enum and holds fixed float comparison tolerances in
 * NumericConstant, one per decimal count.
 */
namespace SYDAFEN.Common.Utility.Numerics {
    /// <summary>
    /// Defines numeric type.
    /// </summary>
    public enum Numeric {
        Decimal,
        Integral,
        FloatingPoint,
        PosFloatingPoint,
        PosIntegral,
        GreaterThanZeroIntegral
    }

    /// <summary>
    /// Numeric constants.
    /// </summary>
    public static class NumericConstant {
        /// <summary>
        /// Each tolerance is a tenth of the step for its decimal count: TWO_DECIMAL_TOLERANCE is
        /// 0.001, one tenth of 0.01. Because these are float constants, they carry float rounding.
        /// </summary>
        public const float SINGLE_DECIMAL_TOLERANCE = 0.01f;
        public const float TWO_DECIMAL_TOLERANCE = 0.001f;
        public const float THREE_DECIMAL_TOLERANCE = 0.0001f;
        public const float FOUR_DECIMAL_TOLERANCE = 0.00001f;
        public const float FIVE_DECIMAL_TOLERANCE = 0.000001f;
    }
}
