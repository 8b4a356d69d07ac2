/*
 * Declares conversion of a GroundCallFileTransfer from JSON, and to JSON either in full or with an
 * exporting flag.
 */
using SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.DataTransfer.Converter
{
    public interface IGroundCallJsonConverter
    {
        GroundCallFileTransfer FromJson(string json);
        string ToAllJson(GroundCallFileTransfer ift);
        string ToJson(GroundCallFileTransfer ift, bool exporting);
    }
}
