/*
 * Factory helpers for the two-value Tuple. The one-argument form uses the value's ToString() as
 * First, so a null reference-type value throws NullReferenceException.
 */
namespace SYDAFEN.Common.Utility.Utility
{
    public static class Tuple
    {
        public static Tuple<T1, T2> New<T1, T2>(T1 first, T2 second)
        {
            var tuple = new Tuple<T1, T2>(first, second);
            return tuple;
        }
        public static Tuple<string, T2> New<T2>(T2 second)
        {
            var tuple = new Tuple<string, T2>(second.ToString(), second);
            return tuple;
        }
    }

}
