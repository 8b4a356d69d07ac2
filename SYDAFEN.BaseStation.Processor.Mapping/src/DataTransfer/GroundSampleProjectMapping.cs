/*
 * Copies the project-level fields of a domain Site to and from the data-transfer
 * GroundSampleProject. DataTransferUseDestinationTypeMap also pairs Site with SampleSite, and this
 * mapping writes only the project fields of a site. Dates pass through ToNullableDate and the
 * project number through DoubleDecimal in both directions.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class GroundSampleProjectMapping : ObjectMapping
    {
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(Site), typeof(DT.GroundSampleProject)), DomainToDataTransfer
                },
                {
                    new MapKey(typeof(DT.GroundSampleProject), typeof(Site)), DataTransferToDomain
                }
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataIn = (DT.GroundSampleProject) dataTransfer;
            var dataOut = (Site) domain;

            dataOut.ProjectId = dataIn.GroundSampleProjectGuid;
            dataOut.ProjectComments = dataIn.CommentText;
            dataOut.ProjectBusinessProgram = dataIn.BusinessProgramCode;
            dataOut.ProjectDescriptor = dataIn.ProjectDescriptor;
            dataOut.EndDate = dataIn.EndDate.ToNullableDate();
            dataOut.FiscalStartYear = dataIn.FiscalStartYear;

            // A null or empty measurement status falls back to the first entry of
            // DomainConstants.VISIT_STATUS. Any non-empty value is copied unchanged.
            dataOut.MeasurementStatus = dataIn.MeasurementStatus.IsNullOrEmpty()
                ? DomainConstants.VISIT_STATUS[0]
                : dataIn.MeasurementStatus;

            dataOut.ProjectName = dataIn.ProjectName;
            // ProjectNumber is converted with DoubleDecimal, unlike the plain copies around it.
            dataOut.ProjectNumber = dataIn.ProjectNumber.DoubleDecimal();
            dataOut.RegionalProjectNumber = dataIn.RegionalProjectNumber;
            dataOut.ProjectStartDate = dataIn.StartDate.ToNullableDate();
            dataOut.ProjectStatus = dataIn.GroundSampleProjStsCode;

        }

        /// <summary>
        /// This mirrors DataTransferToDomain except that MeasurementStatus is not written, so the
        /// data-transfer object keeps its existing status.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var dataIn = (Site) domain;
            var dataOut = (DT.GroundSampleProject) dataTransfer;

            dataOut.GroundSampleProjectGuid = dataIn.ProjectId;
            dataOut.CommentText = dataIn.ProjectComments;
            dataOut.BusinessProgramCode = dataIn.ProjectBusinessProgram;
            dataOut.ProjectDescriptor = dataIn.ProjectDescriptor;
            dataOut.EndDate = dataIn.EndDate.ToNullableDate();
            dataOut.FiscalStartYear = dataIn.FiscalStartYear;
            dataOut.ProjectName = dataIn.ProjectName;
            dataOut.ProjectNumber = dataIn.ProjectNumber.DoubleDecimal();
            dataOut.RegionalProjectNumber = dataIn.RegionalProjectNumber;
            dataOut.StartDate = dataIn.ProjectStartDate.ToNullableDate();
            dataOut.GroundSampleProjStsCode = dataIn.ProjectStatus;
            
        }
    }
}
