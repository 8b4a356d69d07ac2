/*
 * Builds a CommandFormStatus that holds false entries for particular command keys, chosen by the
 * site purpose read from IDataGlobal.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Forms.Command
{
    public class TreeCommandActionHandler
    {
        public CommandFormStatus SetupCommandForm(IDataGlobal dataGlobal)
        {
            var formStatus = new CommandFormStatus();

            // CMI and PSP purposes add key "9" with false.
            if (dataGlobal.SitePurpose.IsCmi() || dataGlobal.SitePurpose.IsPsp())
            {
                formStatus.AddStatus("9", false);
            }

            // This test is separate from the one above, so a purpose passing both adds all three
            // keys. A purpose passing neither returns an empty status.
            if (dataGlobal.SitePurpose.IsCmiLite())
            {
                formStatus.AddStatus("7", false);
                formStatus.AddStatus("8", false);
            }

            return formStatus;
        }
    }
}
