/*
 * Control metadata for buttons. Every constructor runs the base copy and then Init, which sets the
 * button back colour, makes the button editable and centres it. Changing Enabled also switches the
 * back colour.
 */
using         SYDAFEN.Common.Domain.Metadata.Core;
using         SYDAFEN.Common.Processor.View.Core;
using         System.Windows.Forms;
namespace
               SYDAFEN.Common.Processor.View.Metadata.Core {
    public class ButtonMetadata : ControlMetadata {
        public ButtonMetadata() {
            Init();
        }
        public ButtonMetadata(ColumnMetadata metadata)
            : base(metadata) {
            // Init runs after the base copy, so it replaces any copied BackColor and ReadOnly
            // value.
            Init();
            IsToggle = metadata.IsToggle;
        }
        public ButtonMetadata(ControlMetadata metadata)
            : base(metadata) {
            Init();
        }
        public ButtonMetadata(PropertyMetadata metadata)
            : base(metadata) {
            Init();
        }
        public override HorizontalAlignment? Alignment {
            // An unset alignment becomes Center on first read and is stored from then on.
            get { return _Alignment ?? (_Alignment = HorizontalAlignment.Center); }
            set { _Alignment = value; }
        }
        public override bool Enabled {
            get { return base.Enabled; }
            set {
                base.Enabled = value;
                // Keeps the colour in step with the enabled state, using the theme's disabled
                // colour when the button is off.
                BackColor = value ? Theme.ButtonBackColor : Theme.DisabledBackColor;
            }
        }
        public bool IsToggle { get; set; }
        private void Init() {
            BackColor = Theme.ButtonBackColor;
            ReadOnly = false;
            if ( !Alignment.HasValue ) {
                Alignment = HorizontalAlignment.Center;
            }
        }
    }
}
