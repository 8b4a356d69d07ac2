using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.BaseStation.Proxy.Core;
using SYDAFEN.Common.Processor.Transfer;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.Proxy.Handheld
{
  /// <summary>
  /// Handheld side of site transfer, adding device actions such as delete, merge, install and
  /// backup handling.
  /// </summary>
  public interface IHandheldProxy : ITransferableSiteProxy
  {
    /// <summary>
    /// Returns the value of Ground Call ProjectTransferSites
    /// </summary>
    IEnumerable<TransferableSite> ExternalGroundCallProjectTransferSites { get; }
    
    /// <summary>
    /// Returns the value of Ground Call ProjectTransferableSites
    /// </summary>
    IEnumerable<TransferableSite> InternalGroundCallProjectTransferableSites { get; }

    /// <summary>
    /// Sends the shared lookup database to the connected device.
    /// </summary>
    void CopyLookupDatabaseToDevice();
    /// <summary>
    /// Deletes the specified transferable sites.
    /// </summary>
    /// <param name="transferableSites">The transferable sites.</param>
    void Delete(IEnumerable<TransferableSite> transferableSites);
    /// <summary>
    /// Installs the specified local cab file path.
    /// </summary>
    /// <param name="localCabFilePath">The local cab file path.</param>
    /// <param name="remoteCabFilePath">The remote cab file path.</param>
    void Install(string localCabFilePath, string remoteCabFilePath);
    /// <summary>
    /// Merges the specified transferable sites.
    /// </summary>
    /// <param name="transferableSites">The transferable sites.</param>
    /// <param name="progress">The progress.</param>
    void Merge(IEnumerable<TransferableSite> transferableSites, bool includeFiles, TransferProgress progress = null);

    /// <summary>
    /// Reports whether the device backup directory holds any files. DeleteAlBackups empties that
    /// directory.
    /// </summary>
    bool BackupDirectoryHasFiles();

    void DeleteAlBackups();

  }
}
