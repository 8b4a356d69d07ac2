/*
 * Declares converting sites to a ground-call file transfer object, saving that object to a
 * directory or file with a string result, and importing a ground-call file into a project.
 */
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.BaseStation.Proxy.Mapping
{
    public interface IGroundCallFileTransferConverter
    {
        void ImportGroundCalls(string groundCallFile, GroundCallProject groundCallProject);

        string SaveGroundCallFileTransfer(GroundCallFileTransfer groundCallFileTransfer, string directoryPath, string filePath);

        GroundCallFileTransfer ToGroundCallFileTransfer(IEnumerable<Site> sites);
    }
}
