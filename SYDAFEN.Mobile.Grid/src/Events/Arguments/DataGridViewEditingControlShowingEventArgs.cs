/*
 * Carries an editing control and its metadata as event data. The control is fixed when the object
 * is built, while a handler may replace the metadata.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    public class DataGridViewEditingControlShowingEventArgs : EventArgs
    {
        private readonly Control _control;
        private ControlMetadata _metadata;

        public DataGridViewEditingControlShowingEventArgs(Control control, ControlMetadata metadata)
        {
            _control = control;
            _metadata = metadata;
        }

        public Control Control
        {
            get
            {
                return _control;
            }
        }

        public ControlMetadata Metadata
        {
            get
            {
                return _metadata;
            }
            set
            {
                // The constructor accepts a null metadata, but this setter refuses one, so a
                // handler can only swap in a non-null value.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _metadata = value;
            }
        }
    }
}
