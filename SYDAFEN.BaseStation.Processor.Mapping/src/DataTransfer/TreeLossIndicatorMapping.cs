/*
 * Copies loss indicator records between the domain type and the transfer object of the same name,
 * which is aliased as TreeLossIndicator_t so both can be named in one file. Mappings hands out a
 * lookup keyed by source type then target type, and each entry points to one of the two copy
 * methods. Both methods fill a target the caller already created; neither creates nor returns an
 * object.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using TreeLossIndicator_t = SYDAFEN.BaseStation.DataTransfer.Object.TreeLossIndicator;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    /// <summary>
    /// Registers a two-way converter for loss indicators. Outgoing code fields pass through
    /// EmptyAsNull, so an empty string on the domain side reaches the transfer side as null.
    /// Incoming fields are copied as they are, so a round trip can turn "" into null.
    /// </summary>
    public class TreeLossIndicatorMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every get, so a caller that edits the returned
                // instance doesn't change what later reads return.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof (TreeLossIndicator), typeof (TreeLossIndicator_t)), DomainToDataTransfer},
                    {new MapKey(typeof (TreeLossIndicator_t), typeof (TreeLossIndicator)), DataTransferToDomain}
                };
            }
        }

        /// <summary>
        /// Every field of the supplied domain object is overwritten, so a null on the transfer side
        /// replaces any value the domain object held before the call.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            // The explicit casts throw InvalidCastException if the arguments are of other types or
            // given in the wrong order, so the argument order must match the direction named in
            // the key.
            var dataTransferTreeLossIndicator = (TreeLossIndicator_t) dataTransfer;
            var domainTreeLossIndicator = (TreeLossIndicator) domain;

            domainTreeLossIndicator.Form = dataTransferTreeLossIndicator.FormCode;
            domainTreeLossIndicator.FormSeverityImpact = dataTransferTreeLossIndicator.FormSeverityImpactCode;
            domainTreeLossIndicator.Frequency = dataTransferTreeLossIndicator.Frequency;
            // Width and both location bounds pass through DoubleDecimal in each direction.
            domainTreeLossIndicator.IndicatorWidth = dataTransferTreeLossIndicator.IndicatorWidth.DoubleDecimal();
            domainTreeLossIndicator.LocationFrom = dataTransferTreeLossIndicator.LocationFrom.DoubleDecimal();
            domainTreeLossIndicator.LocationTo = dataTransferTreeLossIndicator.LocationTo.DoubleDecimal();
            // Code fields arrive exactly as sent; only the outgoing method applies EmptyAsNull to
            // them.
            domainTreeLossIndicator.Scar = dataTransferTreeLossIndicator.ScarOccurrenceCode;
            domainTreeLossIndicator.StemsBelowDbh = dataTransferTreeLossIndicator.StemsBelowDbh;
            domainTreeLossIndicator.StemScar = dataTransferTreeLossIndicator.StemScarOccurrenceCode;
            domainTreeLossIndicator.StemScarSeverity = dataTransferTreeLossIndicator.StemScarSeverityCode;
            domainTreeLossIndicator.Code = dataTransferTreeLossIndicator.TreeLossIndicatorCode;
            domainTreeLossIndicator.Id = dataTransferTreeLossIndicator.TreeLossIndicatorGuid;
            domainTreeLossIndicator.TreeLossIndicatorLocation = dataTransferTreeLossIndicator.TreeLossIndLocnCode;
            domainTreeLossIndicator.TreeMeasurementId = dataTransferTreeLossIndicator.TreeMeasurementGuid;
        }

        /// <summary>
        /// Fills the supplied transfer object field by field in the same order as the incoming
        /// copy, so a field added to one method can be matched in the other.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var domainTreeLossIndicator = (TreeLossIndicator) domain;
            var dataTransferTreeLossIndicator = (TreeLossIndicator_t) dataTransfer;

            dataTransferTreeLossIndicator.FormCode = domainTreeLossIndicator.Form.EmptyAsNull();
            dataTransferTreeLossIndicator.FormSeverityImpactCode = domainTreeLossIndicator.FormSeverityImpact.EmptyAsNull();
            // Frequency and StemsBelowDbh are copied without conversion in both directions.
            dataTransferTreeLossIndicator.Frequency = domainTreeLossIndicator.Frequency;
            dataTransferTreeLossIndicator.IndicatorWidth = domainTreeLossIndicator.IndicatorWidth.DoubleDecimal();
            dataTransferTreeLossIndicator.LocationFrom = domainTreeLossIndicator.LocationFrom.DoubleDecimal();
            dataTransferTreeLossIndicator.LocationTo = domainTreeLossIndicator.LocationTo.DoubleDecimal();
            dataTransferTreeLossIndicator.ScarOccurrenceCode = domainTreeLossIndicator.Scar.EmptyAsNull();
            dataTransferTreeLossIndicator.StemsBelowDbh = domainTreeLossIndicator.StemsBelowDbh;
            dataTransferTreeLossIndicator.StemScarOccurrenceCode = domainTreeLossIndicator.StemScar.EmptyAsNull();
            dataTransferTreeLossIndicator.StemScarSeverityCode = domainTreeLossIndicator.StemScarSeverity.EmptyAsNull();
            // The indicator code and the guids are copied without EmptyAsNull, unlike the other
            // code fields, so an empty indicator code is sent as it is.
            dataTransferTreeLossIndicator.TreeLossIndicatorCode = domainTreeLossIndicator.Code;
            dataTransferTreeLossIndicator.TreeLossIndicatorGuid = domainTreeLossIndicator.Id;
            // The location code passes through EmptyAsNull, although the fields on either side of
            // it are copied unchanged.
            dataTransferTreeLossIndicator.TreeLossIndLocnCode = domainTreeLossIndicator.TreeLossIndicatorLocation.EmptyAsNull();
            dataTransferTreeLossIndicator.TreeMeasurementGuid = domainTreeLossIndicator.TreeMeasurementId;
        }
    }
}
