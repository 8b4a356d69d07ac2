/*
 * Describes one scroll step: its type, the new value and, optionally, the old value and
 * orientation. Only NewValue can be changed after construction, so a handler can overwrite it.
 */
using System;
using SYDAFEN.Mobile.Grid.Enums;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    public class ScrollEventArgs : EventArgs
    {
        /// <summary>
        /// Stays at the enum's default (zero) value when a constructor without an orientation is
        /// used.
        /// </summary>
        private readonly ScrollOrientation _scrollOrientation;
        private readonly ScrollEventType _type;
        /// <summary>
        /// Remains -1 for the two constructors that take no oldValue, so OldValue returns -1 when
        /// no previous value was supplied.
        /// </summary>
        private readonly int _oldValue = -1;


        public ScrollEventArgs(ScrollEventType type, int newValue)
        {
            _type = type;
            NewValue = newValue;
        }


        public ScrollEventArgs(ScrollEventType type, int newValue, ScrollOrientation scroll)
        {
            _type = type;
            NewValue = newValue;
            _scrollOrientation = scroll;
        }

        public ScrollEventArgs(ScrollEventType type, int oldValue, int newValue)
        {
            _type = type;
            NewValue = newValue;
            _oldValue = oldValue;
        }

        public ScrollEventArgs(ScrollEventType type, int oldValue, int newValue, ScrollOrientation scroll)
        {
            _type = type;
            NewValue = newValue;
            _scrollOrientation = scroll;
            _oldValue = oldValue;
        }

        public int NewValue { get; set; }
        public int OldValue { get { return _oldValue; } }
        public ScrollOrientation ScrollOrientation { get { return _scrollOrientation; } }
        public ScrollEventType Type { get { return _type; } }
         
    


    }
}
