/*
 * Pairs an optional horizontal distance with an optional slope distance, either of which may be
 * null.
 */
namespace SYDAFEN.Common.ViewModel.Model.Utility
{
    public class SlopeHorizontalDistance
    {
        public float? HorizontalDistance { get; set; }
        public float? SlopeDistance { get; set; }
    }
}
