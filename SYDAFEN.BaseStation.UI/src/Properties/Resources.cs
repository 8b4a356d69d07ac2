using System.Drawing;

namespace SYDAFEN.BaseStation.UI.Properties
{
    /// <summary>
    /// The program's bitmaps. The copy arrows of the site navigation screen are blank placeholders
    /// of button-image size; the buttons keep their text.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap CopyLeftToRight => new Bitmap(16, 16);

        internal static Bitmap CopyTopToBottom => new Bitmap(16, 16);
    }
}
