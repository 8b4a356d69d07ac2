/*
 * A plain pair of a value string and its description text.
 */
namespace SYDAFEN.Common.UI.Dialogs.Domain
{
    public class ValDes
    {
        public string Description { get; set; }
        public string TheValue { get; set; }

    }
}
