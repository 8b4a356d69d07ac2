#region Using Directives

using System;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System.Xml.Serialization;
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
    [EntityMap("NaturalDisturbance")]
    public class NaturalDisturbance : SYDAFEN.Common.Utility.Tracking.CommentedIdSelfTracking
    {
        #region Primitive Properties
        /// <summary>
        /// IsNullable makes XmlSerializer write an element with xsi:nil for a null value instead of
        /// leaving the element out, so a null still appears in the XML.
        /// </summary>
        [XmlElement(IsNullable=true)]
        [EntityMap]
        [LookupSource("NaturalDisturbance")]
        public string Code
        {
            get { return _code; }
            set
            {
                Set<string>("Code", value, ref _code );
            }
        }
    #endregion
        #region Primitive Properties
        [XmlElement(IsNullable=true)]
        [EntityMap]
        public System.Nullable<int> DisturbancePercent
        {
            get { return _disturbancePercent; }
            set
            {
                Set<System.Nullable<int>>("DisturbancePercent", value, ref _disturbancePercent );
            }
        }
    #endregion
        #region Primitive Properties
        [XmlElement(IsNullable=true)]
        [EntityMap]
        [LookupSource("MortalityBasis")]
        public string MortalityBasis
        {
            get { return _mortalityBasis; }
            set
            {
                Set<string>("MortalityBasis", value, ref _mortalityBasis );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// DisturbancePercent and MortalityPercent are nullable ints, so a null percentage stays
        /// separate from 0.
        /// </summary>
        [XmlElement(IsNullable=true)]
        [EntityMap]
        public System.Nullable<int> MortalityPercent
        {
            get { return _mortalityPercent; }
            set
            {
                Set<System.Nullable<int>>("MortalityPercent", value, ref _mortalityPercent );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// The tracked name matches this property's name; GetProxy returns this value under that
        /// name and under "PlotMeasurementId".
        /// </summary>
        [EntityMap]
        public System.Guid SuccessionHistoryId
        {
            get { return _successionHistoryId; }
            set
            {
                Set<System.Guid>("SuccessionHistoryId", value, ref _successionHistoryId );
            }
        }
    #endregion
        #region Primitive Properties
        [XmlElement(IsNullable=true)]
        [EntityMap]
        public System.Nullable<int> Year
        {
            get { return _year; }
            set
            {
                Set<System.Nullable<int>>("Year", value, ref _year );
            }
        }
        #endregion
        #region Private Fields
        private string _code;
        private System.Nullable<int> _disturbancePercent;
        private string _mortalityBasis;
        private System.Nullable<int> _mortalityPercent;
        private System.Guid _successionHistoryId;
        private System.Nullable<int> _year;
        #endregion

        #region Proxy Method
        // Method to handle returning Proxy Data from the Client based Proxy Object
        private static object GetProxy(object obj, string name)
        {
            object objValue = null;
            if (obj != null)
            {
                NaturalDisturbance client = (NaturalDisturbance)obj;
                // The SuccessionHistoryId value is reachable under "SuccessionHistoryId" and
                // "PlotMeasurementId".
                switch (name)
                {
                    case "Id":
                        objValue = client.Id;//evolve-template
                        break;
                    case "Comments":
                        objValue = client.Comments;//evolve-template
                        break;
                    case "SuccessionHistoryId":
                    case "PlotMeasurementId":
                        objValue = client.SuccessionHistoryId;//evolve-template
                        break;
                    case "Code":
                        objValue = client.Code;//evolve-template
                        break;
                    case "Year":
                        objValue = client.Year;//evolve-template
                        break;
                    case "DisturbancePercent":
                        objValue = client.DisturbancePercent;//evolve-template
                        break;
                    case "MortalityPercent":
                        objValue = client.MortalityPercent;//evolve-template
                        break;
                    case "MortalityBasis":
                        objValue = client.MortalityBasis;//evolve-template
                        break;
                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return objValue;
        }
        #endregion
        #region Constructors
        public NaturalDisturbance()
        {
        }
        #endregion
        #endregion
    }
}
