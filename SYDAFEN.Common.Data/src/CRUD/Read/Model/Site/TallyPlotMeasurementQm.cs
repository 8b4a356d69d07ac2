/*
 * Holds one tally plot measurement row, reading six columns after the base class's own in a fixed
 * order. Strings default to empty and PlotRadius stays nullable.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    internal class TallyPlotMeasurementQm : IdQueryModel
    {
        public string Comments { get; set; }

        public string MeasurementType { get; set; }

        public string PartialPlotReason { get; set; }

        public float? PlotRadius { get; set; }

        public string PlotSegment { get; set; }

        public bool TalliesNotCollected { get; set; }

        public override int Map(object[] results)
        {
            int index = base.Map(results);
            PlotRadius = (float?)results[index++].DbNullable();
            PlotSegment = (string)results[index++].DbNullable() ?? string.Empty;
            PartialPlotReason = (string)results[index++].DbNullable() ?? string.Empty;
            MeasurementType = (string)results[index++].DbNullable() ?? string.Empty;
            Comments = (string)results[index++].DbNullable() ?? string.Empty;
            // Unboxed directly to bool with no null handling, so this column must always hold a
            // boolean value.
            TalliesNotCollected = (bool)results[index++];

            return index;
        }
    }
}
