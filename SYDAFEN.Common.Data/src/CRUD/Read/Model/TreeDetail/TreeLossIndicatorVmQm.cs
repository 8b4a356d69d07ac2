/*
 * A reduced loss-indicator mapping. After Id it reads the required tree measurement key, then
 * location from and to, code, frequency and location as nullable values, and returns 7.
 */
using System;

using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail
{
    public class TreeLossIndicatorVmQm : IdQueryModel
    {
        public string Code { get; set; }

        public int? Frequency { get; set; }

        public float? LocationFrom { get; set; }

        public float? LocationTo { get; set; }

        public string TreeLossIndicatorLocation { get; set; }

        public Guid TreeMeasurementId { get; set; }

        public override int Map(object[] results)
        {
            var index = base.Map(results);

            // The first four columns after Id follow the same order as the fuller loss-indicator
            // model, then the two orders diverge.
            TreeMeasurementId = (Guid) results[index++];
            LocationFrom = (float?) results[index++].DbNullable();
            LocationTo = (float?) results[index++].DbNullable();
            Code = (string) results[index++].DbNullable();
            Frequency = (int?) results[index++].DbNullable();
            TreeLossIndicatorLocation = (string) results[index++].DbNullable();

            return index;
        }
    }
}
