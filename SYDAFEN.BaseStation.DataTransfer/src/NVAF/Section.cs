/*
 * Declares an empty NVAF class that carries no data at all.
 */
namespace SYDAFEN.BaseStation.DataTransfer.NVAF
{
    public class Section
    {
    }
}
