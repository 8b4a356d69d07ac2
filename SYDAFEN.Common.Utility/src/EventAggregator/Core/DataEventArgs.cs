/*
 * Event argument that carries one value of type TData, fixed at construction and exposed read-only
 * through Value.
 */
using System;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class DataEventArgs<TData> : EventArgs
    {
        private readonly TData _value;

        public DataEventArgs(TData value)
        {
            this._value = value;
        }

        public TData Value
        {
            get { return this._value; }
        }
    }
}
