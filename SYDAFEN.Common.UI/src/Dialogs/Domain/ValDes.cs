/*
 * Plain pair of a display description and its value string.
 */
namespace SYDAFEN.Common.UI.Dialogs.Domain
{
    public class ValDes
    {
        public string Description { get; set; }
        public string TheValue { get; set; }
    }
}
