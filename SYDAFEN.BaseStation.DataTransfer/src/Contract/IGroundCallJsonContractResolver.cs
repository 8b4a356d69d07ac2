using Newtonsoft.Json.Serialization;

namespace SYDAFEN.BaseStation.DataTransfer.Contract
{
    /// <summary>
    /// The contract resolver the ground call JSON converter takes from the injector.
    /// </summary>
    public interface IGroundCallJsonContractResolver : IContractResolver
    {
    }
}
