/*
 * Event data with a settable Handled flag. Derived classes that use the parameterless constructor
 * start with Handled false.
 */
using System;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    public class HandledEventArgs : EventArgs
    {
        protected HandledEventArgs()
            : this(false)
        {
        }

        public HandledEventArgs(bool defaultHandledValue)
        {
            Handled = defaultHandledValue;
        }

        public bool Handled { get; set; }
    }
}
