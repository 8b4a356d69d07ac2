/*
 * Pairs an optional horizontal distance with an optional slope distance as nullable floats.
 */
namespace SYDAFEN.Common.ViewModel.Model.Utility
{
    public class SlopeHorizontalDistance
    {
        public float? HorizontalDistance { get; set; }


        public float? SlopeDistance { get; set; }


    }
}
