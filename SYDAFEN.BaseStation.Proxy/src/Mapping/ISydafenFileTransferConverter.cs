using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Transfer;

namespace SYDAFEN.BaseStation.Proxy.Mapping
{
    /// <summary>
    /// Converts between sites and the Sydafen file transfer format and its JSON, and saves or
    /// loads that format on disk.
    /// </summary>
    public interface ISydafenFileTransferConverter
    {
        IEnumerable<TransferableSite> SydafenFileSites(string directory);
        
        /// <summary>
        /// Creates the text synchronize data transfer object.
        /// </summary>
        /// <param name="sydafenFileTransfer">The file transfer.</param>
        string SydafenFileTransferDtoJson(SydafenFileTransfer sydafenFileTransfer, bool exporting);

        /// <summary>
        /// With no file path, the converter picks the file to load.
        /// </summary>
        SydafenFileTransfer LoadSydafenFileTransfer(string filePath = null);

        string SaveAllSydafenFileTransfer(SydafenFileTransfer ismFileTransfer, string directoryPath = null);

        string SaveSydafenFileTransfer(SydafenFileTransfer ismFileTransfer, string directoryPath = null, string filePath = null);

        IEnumerable<string> SaveSites(IEnumerable<Site> sites, TransferProgress progress = null);

        SydafenFileTransfer ToSydafenFileTransfer(IEnumerable<Site> sites);

        /// <summary>
        /// When the flag is set, ground call projects found in the transfer are also added to the
        /// repository.
        /// </summary>
        IEnumerable<Site> ToSites(SydafenFileTransfer sydafenFileTransfer, bool addGroundCallProjectsToRepository);
    }
}
