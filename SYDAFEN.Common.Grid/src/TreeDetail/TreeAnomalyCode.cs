namespace SYDAFEN.Common.Domain.Enum
{
    /// <summary>
    /// Tree measurement anomaly and damage agent codes the desktop tree-details grid compares with
    /// TreeDetailVm.MeasurementAnomaly and TreeDamage.DamageAgent (strings); only SYDAFEN.Common.Grid names them.
    /// </summary>
    public static class TreeAnomalyCode
    {
        public const string D = "D";
        public const string F = "F";
        public const string P = "P";
        public const string Z = "Z";
    }

    public static class DamageCode
    {
        public const string O = "O";
    }
}
