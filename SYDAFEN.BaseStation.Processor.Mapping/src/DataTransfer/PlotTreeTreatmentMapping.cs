/*
 * Converts plot tree treatment records in both directions between the domain object and its data
 * transfer counterpart. The Mappings property registers one converter per direction, keyed by
 * source and destination type. Each converter casts its two arguments and copies fields onto a
 * destination object that already exists. The domain Id and SuccessionHistoryId pair with the
 * transfer record's own GUID and its succession history GUID.
 */
#region Using Statements

#region .NET

using System.Collections.Generic;

#endregion

#region Local

using SYDAFEN.Common.Utility.Map;
using ptt = SYDAFEN.BaseStation.DataTransfer.Object.PlotTreeTreatment;
#endregion

#endregion

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{

    /// <summary>
    /// Maps <see cref="SYDAFEN.Common.Domain.Data.PlotTreeTreatment"/> objects between the domain and data transfer types.
    /// </summary>
    public class PlotTreeTreatmentMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                // A new dictionary is built on every read, and MapKeyComparer decides how the
                // source and destination type pairs are matched as keys.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                           {
                               { new MapKey(typeof(Common.Domain.Data.PlotTreeTreatment), typeof(ptt)), DomainToDataTransfer }, 
                               { new MapKey(typeof(ptt), typeof(Common.Domain.Data.PlotTreeTreatment)), DataTransferToDomain }, 
	                       };
            }
        }
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var sourceObj = (ptt)dataTransfer;
            var destObj = (Common.Domain.Data.PlotTreeTreatment)domain;

            // Map Single Items
            destObj.Id = sourceObj.PlotTreeTreatmentGuid;
            destObj.SuccessionHistoryId = sourceObj.SuccessionHistoryGuid;
            destObj.TreatmentPercent = sourceObj.TreatmentPercent;
            destObj.TreatmentType = sourceObj.PlotTreatmentTypeCode;
            destObj.Year = sourceObj.TreatmentYear;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var sourceObj = (Common.Domain.Data.PlotTreeTreatment)domain;
            var destObj = (ptt)dataTransfer;

            // Map Single Items
            destObj.PlotTreeTreatmentGuid = sourceObj.Id;
            destObj.SuccessionHistoryGuid = sourceObj.SuccessionHistoryId;
            // Percent and year go out through explicit int casts, while the inbound direction
            // assigns them without a cast.
            destObj.TreatmentPercent = (int) sourceObj.TreatmentPercent;
            destObj.PlotTreatmentTypeCode = sourceObj.TreatmentType;
            destObj.TreatmentYear = (int) sourceObj.Year;
        }
    }
}
