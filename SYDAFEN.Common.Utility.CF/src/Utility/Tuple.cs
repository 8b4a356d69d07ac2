/*
 * Immutable pair of two typed values, First and Second, fixed by the constructor.
 */
namespace SYDAFEN.Common.Utility.Utility
{
    public class Tuple<T1, T2>
    {
        public Tuple(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        public T1 First { get; private set; }
        public T2 Second { get; private set; }
    }
}
