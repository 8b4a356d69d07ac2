/*
 * Supplies view metadata for the camera form, registered under the key Camera, with an empty label
 * that is reused as the tag and as the tool-tip text.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Mobile.UI.Camera;

namespace SYDAFEN.Mobile.UI.Metadata.Core
{
    [ViewMetadata(typeof(FormCamera), "Camera")]
    public class FormCameraMetadata : ViewMetadata
    {
        #region Constructors (1) 

        public FormCameraMetadata()
        {
            Label = string.Empty;
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        #endregion Constructors 
    }
}
