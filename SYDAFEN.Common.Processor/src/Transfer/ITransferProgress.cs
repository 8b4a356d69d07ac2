/*
 * Lets a transfer report text progress messages through a write-only callback.
 */
namespace SYDAFEN.Common.Processor.Transfer {
    public delegate void TransferProgress( string msg );

    public interface ITransferProgress {
        TransferProgress TransferFeedback { set; }
    }
}
