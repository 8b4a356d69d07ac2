/*
 * Radio-button control metadata. The parameterless and property-metadata constructors set a
 * transparent back color, while the copy constructor leaves the back color to the base.
 */
using System.Drawing;
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    public class RadioButtonMetadata : ControlMetadata
    {
        public RadioButtonMetadata()
        {
            BackColor = Color.Transparent;
        }

        public RadioButtonMetadata(PropertyMetadata metadata) : base(metadata)
        {
            BackColor = Color.Transparent;
        }

        public RadioButtonMetadata(ControlMetadata metadata) : base(metadata)
        {
        }
    }
}
