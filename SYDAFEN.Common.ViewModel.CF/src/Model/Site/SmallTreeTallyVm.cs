/*
 * Holds one small tree tally row, a tree count for a species and class linked to a grid and a plot
 * measurement by id, as a change-tracked view model mapped to SmallTreeTally. Mapped properties go
 * through Set, Category is a fixed label, and PlotId is a plain unmapped value. GetProxy serves
 * the stored values by name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// The table is registered with number 1 and only the Try mode; this class does not read the
    /// attribute itself.
    /// </summary>
    [Table("SmallTreeTally", 1, SqlOperationMode.Try)]
    [EntityMap("SmallTreeTally")]
    public class SmallTreeTallyVm : IdSelfTracking
    {
        private string _class;
        private Guid _gridId;
        private Guid _plotMeasurementId;
        private int _treeCount;
        private string _treeSpecies;

        /// <summary>
        /// Always "IPC SM" for every tally, with no backing field or mapping.
        /// </summary>
        public string Category => "IPC SM";

        [LookupSource("SmallTreeTallyClass")]
        [EntityMap]
        public string Class
        {
            get { return _class; }
            set { Set(nameof(Class), value, ref _class); }
        }

        [EntityMap]
        public Guid GridId
        {
            get { return _gridId; }
            set { Set(nameof(GridId), value, ref _gridId); }
        }

        /// <summary>
        /// Not mapped and not routed through Set, yet GetProxy still serves it by name.
        /// </summary>
        public Guid? PlotId { get; set; }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set(nameof(PlotMeasurementId), value, ref _plotMeasurementId); }
        }

        [EntityMap]
        public int TreeCount
        {
            get { return _treeCount; }
            set { Set(nameof(TreeCount), value, ref _treeCount); }
        }

        [EntityMap]
        [LookupSource("TreeSpecies")]
        public string TreeSpecies
        {
            get { return _treeSpecies; }
            set { Set(nameof(TreeSpecies), value, ref _treeSpecies); }
        }

        // reflection doesn't find the following method and fails via type initializer if this is public
        private static object GetProxy(object obj, string name)
        {
            // Returns a property value by name, or null when obj is null; obj must be a
            // SmallTreeTallyVm or the cast throws. Category is not among the cases and falls to
            // the default branch.
            object returnVal = null;
            if (obj != null)
            {
                var myClass = (SmallTreeTallyVm)obj;
                switch (name)
                {
                    case "Id":
                        returnVal = myClass.Id;
                        break;
                    case "Class":
                        returnVal = myClass.Class;
                        break;
                    case "GridId":
                        returnVal = myClass.GridId;
                        break;
                    case "TreeCount":
                        returnVal = myClass.TreeCount;
                        break;
                    case "TreeSpecies":
                        returnVal = myClass.TreeSpecies;
                        break;
                    case "PlotMeasurementId":
                        returnVal = myClass.PlotMeasurementId;
                        break;
                    case "PlotId":
                        returnVal = myClass.PlotId;
                        break;

                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return returnVal;
        }
    }
}
