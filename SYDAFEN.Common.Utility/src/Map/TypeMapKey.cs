/*
 * Internal class declaring only an empty public constructor and no other members.
 */
namespace SYDAFEN.Common.Utility.Map
{
    internal class TypeMapKey
    {
        #region Instance

        public TypeMapKey()
        {
        }

        #endregion
    }
}
