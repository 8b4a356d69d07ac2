using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.BaseStation.Proxy.Core;
using SYDAFEN.Common.Processor.Transfer;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.Proxy.Host
{
  /// <summary>
  /// Host side of site transfer, adding ground call import and export, progress reporting and bulk
  /// upload.
  /// </summary>
  public interface IHostProxy : ITransferableSiteProxy, ITransferProgress
  {
    /// <summary>
    /// Imports the transferable sites from the specified MDB path.
    /// </summary>
    /// <param name="path">The path.</param>
    IEnumerable<TransferableSite> GroundCallImports(string path);
    /// <summary>
    /// Imports the ground call MDB.
    /// </summary>
    /// <param name="transferableSites">The transferable sites.</param>
    /// <param name="mdbPath">The MDB path.</param>
    /// <param name="progress">The progress.</param>
    bool ImportGroundCallMdb(IEnumerable<TransferableSite> transferableSites, string mdbPath, TransferProgress progress);
    /// <summary>
    /// Exports the ground call.
    /// </summary>
    /// <param name="transferableSites">The transferable sites.</param>
    void ExportGroundCall(IEnumerable<TransferableSite> transferableSites);
    /// <summary>
    /// Uploads all.
    /// </summary>
    /// <param name="transferableSites">The transferable sites.</param>
    /// <param name="includeFiles">if set to <c>true</c> [include files].</param>
    void UploadAll(IEnumerable<TransferableSite> transferableSites, bool includeFiles);
  }
}
