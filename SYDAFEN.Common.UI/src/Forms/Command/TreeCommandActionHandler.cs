/*
 * Builds a CommandFormStatus for the site purpose in dataGlobal, adding entries set to false under
 * fixed keys.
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
            var commandFormStatus = new CommandFormStatus();

            if (EnumExtension.IsCmi(dataGlobal.SitePurpose) || EnumExtension.IsPsp(dataGlobal.SitePurpose))
            {
                commandFormStatus.AddStatus("9", false);
            }

            // This is a separate if rather than else-if, so every condition that matches adds its
            // own keys.
            if (EnumExtension.IsCmiLite(dataGlobal.SitePurpose))
            {
                commandFormStatus.AddStatus("7", false);
                commandFormStatus.AddStatus("8", false);
            }

            return commandFormStatus;
        }
    }
}
