namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    /// <summary>
    /// The plot shape codes a plot cluster stores in PlotShape.
    /// </summary>
    public static class PlotConstants
    {
        public const string PLOT_SHAPE_CIRCULAR = "CI";
        public const string PLOT_SHAPE_RECTANGULAR = "RE";
        public const string PLOT_SHAPE_SQUARE = "SQ";
    }
}
