/*
 * Registers a single one-way conversion that copies a ground sample project transfer object into
 * an existing GroundCallProject. No reverse pair is registered, so this class offers no mapping
 * from a GroundCallProject back to the transfer type.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using GroundSampleProjectDataTransferObject = SYDAFEN.BaseStation.DataTransfer.Object.GroundSampleProject;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class GroundSampleProjectGroundCallProjectMapping : ObjectMapping
    {
        /// <summary>
        /// The expression body builds a new dictionary on every read, keyed by the ordered (source
        /// type, target type) pair and compared with MapKeyComparer.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof (GroundSampleProjectDataTransferObject), typeof (GroundCallProject)), DataTransferToViewModel}
            };

        /// <summary>
        /// Fills the target passed in rather than creating one, and a wrong argument type throws
        /// InvalidCastException at the casts. Field names change on the way, for example
        /// GroundSampleProjStsCode becomes ProjectStatus and GroundSampleProjectGuid becomes
        /// ProjectId.
        /// </summary>
        public void DataTransferToViewModel(object domain, object viewModel)
        {
            GroundSampleProjectDataTransferObject projectDto = (GroundSampleProjectDataTransferObject)domain;
            GroundCallProject projectGroundCall = (GroundCallProject)viewModel;
            projectGroundCall.EndDate = projectDto.EndDate;
            projectGroundCall.FiscalStartYear = projectDto.FiscalStartYear;
            projectGroundCall.MeasurementStatus = projectDto.MeasurementStatus;
            projectGroundCall.ProjectBusinessProgram = projectDto.BusinessProgramCode;
            projectGroundCall.ProjectComments = projectDto.CommentText;
            projectGroundCall.ProjectDescriptor = projectDto.ProjectDescriptor;
            projectGroundCall.ProjectId = projectDto.GroundSampleProjectGuid;
            projectGroundCall.ProjectName = projectDto.ProjectName;
            projectGroundCall.ProjectNumber = projectDto.ProjectNumber;
            projectGroundCall.ProjectStartDate = projectDto.StartDate;
            projectGroundCall.ProjectStatus = projectDto.GroundSampleProjStsCode;
            projectGroundCall.RegionalProjectNumber = projectDto.RegionalProjectNumber;
        }
    }
}
