/*
 * Holds one small woody debris tally as a change-tracked entity under the commented base, which
 * supplies Id and Comments. Class and PieceCount store their values through the inherited Set
 * call, and the parent SmallWoodyDebrisMeasurement reference goes through SetObject. The two Guid
 * keys are plain auto-properties. GetProxy returns any of these values, or Id and Comments, by
 * name, and returns null for a null object.
 */
#region Using Directives

using System;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
     #region Class Definition
     /// <summary>
    /// This is an entity class that represents an object which is persisted
    /// within a database table.  Each property within the class maps 
    /// directly to a single column within the database table.  Although
    /// rare, there may be read only columns returned from queries, these
    /// are mapped within the class as read only.
    /// </summary>
    [Serializable]
    [EntityMap("SmallWoodyDebrisTally")]
    public class SmallWoodyDebrisTally : SYDAFEN.Common.Utility.Tracking.CommentedIdSelfTracking
    {
        #region Primitive Properties
        [EntityMap]
        [LookupSource("SmallWoodyDebrisClass")]
        public string Class
        {
            get { return _class; }
            set
            {
                // The literal matches the property name and the GetProxy case label, so a rename
                // must update all three.
                Set<string>("Class", value, ref _class );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// Nullable with no range check. Null means no count was recorded, and any int, including 0
        /// or a negative number, is stored as given.
        /// </summary>
        [EntityMap]
        public System.Nullable<int> PieceCount
        {
            get { return _pieceCount; }
            set
            {
                Set<System.Nullable<int>>("PieceCount", value, ref _pieceCount );
            }
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// Both Guid keys are auto-properties without a Set call, so assigning them skips the path
        /// Class and PieceCount use. They are non-nullable, so GetProxy never returns null for
        /// them.
        /// </summary>
        [EntityMap]
        public System.Guid SmallWoodyDebrisMeasurementId
        {
            get;
            set;
        }
        #endregion
        #region Primitive Properties
        [EntityMap]
        public System.Guid TransectId
        {
            get;
            set;
        }

        #endregion
        #region Private Fields
        private string _class;
        private System.Nullable<int> _pieceCount;
        /// <summary>
        /// The parent reference is held separately from SmallWoodyDebrisMeasurementId. Setting one
        /// leaves the other unchanged in this class.
        /// </summary>
        private SmallWoodyDebrisMeasurement _smallWoodyDebrisMeasurement;
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// GetProxy hands back this same parent reference, not a copy.
        /// </summary>
        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement
        {
            get { return _smallWoodyDebrisMeasurement; }
            set { this.SetObject("SmallWoodyDebrisMeasurement", value, ref _smallWoodyDebrisMeasurement); }
        }

        #endregion

        #region Proxy Method
        // Method to handle returning Proxy Data from the Client based Proxy Object
        private static object GetProxy(object obj, string name)
        {
            object objValue = null;
            if (obj != null)
            {
                // The direct cast throws InvalidCastException when obj is not a
                // SmallWoodyDebrisTally.
                SmallWoodyDebrisTally client = (SmallWoodyDebrisTally)obj;
                switch (name)
                {
                    case "Id":
                        objValue = client.Id;//evolve-template
                        break;
                    // Comments comes from the commented base class, which is why this case exists
                    // here but not in Site.
                    case "Comments":
                        objValue = client.Comments;//evolve-template
                        break;
                    case "Class":
                        objValue = client.Class;//evolve-template
                        break;
                    case "PieceCount":
                        objValue = client.PieceCount;//evolve-template
                        break;
                    case "SmallWoodyDebrisMeasurement":
                        objValue = client.SmallWoodyDebrisMeasurement;//evolve-template
                        break;
                    case "SmallWoodyDebrisMeasurementId":
                        objValue = client.SmallWoodyDebrisMeasurementId;//evolve-template
                        break;
                    case "TransectId":
                        objValue = client.TransectId;//evolve-template
                        break;
                    // An unmatched name goes to ProxyData.GetProxyOutOfRange. If that call
                    // returns, objValue is still null.
                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return objValue;
        }
        #endregion
        #region Constructors
        public SmallWoodyDebrisTally()
        {
        }
        #endregion
        #endregion
    }
}
