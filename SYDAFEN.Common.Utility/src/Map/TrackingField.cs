/*
 * Plain data holder pairing a property name and a value with an SqlOperationMode; it has no
 * behaviour.
 */
namespace SYDAFEN.Common.Utility.Map
{
    public class TrackingField
    {
        #region Declarations

        #endregion

        #region Instance

        #endregion

        #region Public Properties

        public string          Property        { get; set; }
        public SqlOperationMode SqlOperationMode { get; set; }
        public object          Value           { get; set; }

        #endregion


    }
}
