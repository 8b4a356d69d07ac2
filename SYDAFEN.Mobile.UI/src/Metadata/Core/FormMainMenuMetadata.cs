namespace SYDAFEN.Mobile.UI.Metadata.Core
{
    #region Using

    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Core;
    using SYDAFEN.Mobile.UI.Main;

    #endregion

    /// <summary>
    /// Form MainMenu Metadata
    /// </summary>
    [ViewMetadata(typeof(FormMainMenu), "Main")]
    public class FormMainMenuMetadata : MainMenuViewMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormMainMenuMetadata" /> class.
        /// </summary>
        public FormMainMenuMetadata()
        {
        }
    }
}
