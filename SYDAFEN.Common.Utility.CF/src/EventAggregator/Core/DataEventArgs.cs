/*
 * Event arguments carrying a single typed value, set once in the constructor.
 */
using System;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class DataEventArgs<TData> : EventArgs
    {
        private readonly TData _value;

        public DataEventArgs(TData value)
        {
            _value = value;
        }

        public TData Value { get { return _value; } }
    }
}
