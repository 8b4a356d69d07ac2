/*
 * SmallWoodyDebrisTally is a serializable mapped entity that inherits its comments from
 * CommentedIdSelfTracking. It pairs a lookup-coded debris Class with an optional PieceCount and
 * links to a parent SmallWoodyDebrisMeasurement and to a transect by id. Class and PieceCount are
 * written through Set and the measurement object through SetObject, while both id properties are
 * auto-properties. GetProxy returns any property by name, including the inherited Comments.
 */
#region

using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Validation;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("SmallWoodyDebrisTally")]
    public class SmallWoodyDebrisTally : CommentedIdSelfTracking
    {
        #region Fields

        private string _class;
        /// <summary>
        /// PieceCount is nullable, so a tally with no count recorded stays null rather than zero.
        /// </summary>
        private int? _pieceCount;
        private SmallWoodyDebrisMeasurement _smallWoodyDebrisMeasurement;

        #endregion

        #region Properties

        [LookupSource("SmallWoodyDebrisClass")]
        [EntityMap]
        public string Class
        {
            get { return _class; }
            set { Set(value, ref _class); }
        }

        [EntityMap]
        public int? PieceCount
        {
            get { return _pieceCount; }
            set { Set(value, ref _pieceCount); }
        }

        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement
        {
            get { return _smallWoodyDebrisMeasurement; }
            set { SetObject(value, ref _smallWoodyDebrisMeasurement); }
        }
        
        /// <summary>
        /// This is an auto-property, so unlike Class and PieceCount its writes do not pass through
        /// Set. It is also separate from SmallWoodyDebrisMeasurement, and setting one leaves the
        /// other unchanged.
        /// </summary>
        [EntityMap]
        public Guid SmallWoodyDebrisMeasurementId { get; set; }

        /// <summary>
        /// TransectId is an auto-property like the one above, with no matching object reference in
        /// this class.
        /// </summary>
        [EntityMap]
        public Guid TransectId { get; set; }

        #endregion
        /// <summary>
        /// A null obj gives null. Otherwise obj is cast to SmallWoodyDebrisTally and the matching
        /// case boxes that property, with an unset PieceCount boxing to null. An unknown name goes
        /// to ProxyData.GetProxyOutOfRange, and null comes back if that call returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                SmallWoodyDebrisTally o = (SmallWoodyDebrisTally)obj;

                switch (name)
                {
                    case "Id":
                        result = o.Id;
                        break;

                    case "Comments":
                        result = o.Comments;
                        break;
                    case "Class":
                        result = o.Class;
                        break;
                    case "PieceCount":
                        result = o.PieceCount;
                        break;
                    case "SmallWoodyDebrisMeasurement":
                        result = o.SmallWoodyDebrisMeasurement;
                        break;
                    case "SmallWoodyDebrisMeasurementId":
                        result = o.SmallWoodyDebrisMeasurementId;
                        break;

                    case "TransectId":
                        result = o.TransectId;
                        break;

                    default:
                        ProxyData.GetProxyOutOfRange(name, o);
                        break;
                }
            }
            return result;
        }
    }
}
