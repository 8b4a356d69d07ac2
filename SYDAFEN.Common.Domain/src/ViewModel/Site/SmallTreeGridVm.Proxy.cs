/*
 * View model for one grid row of small-tree counts: three integer counts and a species for a plot
 * measurement, with an optional plot id. Most properties store their value through the base
 * class's Set, passing the property name as a string. ReportJoinId and Sort are plain
 * auto-properties that skip Set. GetProxy reads any of these properties by name, including Id and
 * Comments from the base class, and returns the value boxed as object.
 */
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Domain.ViewModel.Site
{
    public class SmallTreeGridVm : CommentedIdSelfTracking
    {
        private string _rowNumber;

        #region Properties

        public Guid? PlotId
        {
            get { return _plotId; }

            // The name passed to Set is the property's own name and matches its case in GetProxy.
            // Renaming a property means updating both strings.
            set { Set("PlotId", value, ref _plotId); }
        }

        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        /// <summary>
        /// With IsNullable set, XmlSerializer writes a null string as an element marked xsi:nil
        /// rather than leaving the element out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string RowNumber
        {
            get { return _rowNumber; }
            set { Set("RowNumber", value, ref _rowNumber); }
        }

        public int TreeCount1
        {
            get { return _treeCount1; }
            set { Set("TreeCount1", value, ref _treeCount1); }
        }

        public int TreeCount2
        {
            get { return _treeCount2; }
            set { Set("TreeCount2", value, ref _treeCount2); }
        }

        public int TreeCount3
        {
            get { return _treeCount3; }
            set { Set("TreeCount3", value, ref _treeCount3); }
        }

        [XmlElement(IsNullable = true)]
        public string TreeSpecies
        {
            get { return _treeSpecies; }
            set { Set("TreeSpecies", value, ref _treeSpecies); }
        }

        [XmlElement(IsNullable = true)]
        public string ReportJoinId { get; set; }

        [XmlElement(IsNullable = true)]
        public string Sort { get; set; }

        #endregion

        #region Fields

        private Guid? _plotId;
        private Guid _plotMeasurementId;
        private int _treeCount1;
        private int _treeCount2;
        private int _treeCount3;
        private string _treeSpecies;

        #endregion

        #region Proxy

        /// <summary>
        /// A null obj gives null. An object of another type makes the cast throw
        /// InvalidCastException. Null is also what comes back for a PlotId without a value, so a
        /// caller cannot tell that case from a null obj by the result alone.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object proxy = null;
            if (obj != null)
            {
                // Value-type properties such as the Guid ids and the tree counts are boxed when
                // stored in proxy.
                var smallTreeGridVm = (SmallTreeGridVm)obj;

                switch (name)
                {
                    case "Id":
                        proxy = smallTreeGridVm.Id;
                        break;
                    case "Comments":
                        proxy = smallTreeGridVm.Comments;
                        break;
                    case "RowNumber":
                        proxy = smallTreeGridVm.RowNumber;
                        break;
                    case "PlotId":
                        proxy = smallTreeGridVm.PlotId;
                        break;
                    case "PlotMeasurementId":
                        proxy = smallTreeGridVm.PlotMeasurementId;
                        break;
                    case "TreeCount1":
                        proxy = smallTreeGridVm.TreeCount1;
                        break;
                    case "TreeCount2":
                        proxy = smallTreeGridVm.TreeCount2;
                        break;
                    case "TreeCount3":
                        proxy = smallTreeGridVm.TreeCount3;
                        break;
                    case "TreeSpecies":
                        proxy = smallTreeGridVm.TreeSpecies;
                        break;
                    case "ReportJoinId":
                        proxy = smallTreeGridVm.ReportJoinId;
                        break;
                    case "Sort":
                        proxy = smallTreeGridVm.Sort;
                        break;
                    default:
                        // Any other name is passed with the instance to
                        // ProxyData.GetProxyOutOfRange. Unless that call throws, proxy stays null.
                        ProxyData.GetProxyOutOfRange(name, smallTreeGridVm);
                        break;
                }
            }

            return proxy;
        }

        #endregion
    }
}
