/*
 * Adds a settable Transfer flag to the domain transferable site.
 */
using SYDAFEN.BaseStation.Domain.Model;

namespace SYDAFEN.BaseStation.ViewModel.Proxy
{
    public class TransferableSiteVm : TransferableSite
    {
        public bool Transfer { get; set; }
    }
}
