/*
 * Control metadata for radio buttons. The parameterless and PropertyMetadata constructors set a
 * transparent background, while the ControlMetadata constructor leaves BackColor to whatever the
 * base constructor gives it.
 */
using System.Drawing;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    public class RadioButtonMetadata : ControlMetadata
    {
        public RadioButtonMetadata()
        {
            BackColor = Color.Transparent;
        }

        public RadioButtonMetadata(PropertyMetadata metadata) :
            base(metadata)
        {
            BackColor = Color.Transparent;
        }

        public RadioButtonMetadata(ControlMetadata metadata) :
            base(metadata)
        { }
    }
}
