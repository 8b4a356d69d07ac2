/*
 * Represents one small-tree tally row in the SmallTreeTally table: a tree count for a species and
 * class within a grid of a plot measurement. Each mapped property writes through the inherited Set
 * under its own name. GetProxy returns any of them, plus Id and PlotId, by name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    [Table(TableNames.SmallTreeTally)]
    [EntityMap(TableNames.SmallTreeTally)]
    public class SmallTreeTallyVm : IdSelfTracking
    {
        string _class;
        Guid _gridId;
        Guid _plotMeasurementId;
        int _treeCount;
        string _treeSpecies;

        /// <summary>
        /// A fixed label, the same for every instance; GetProxy has no case for it, so that key
        /// goes to GetProxyOutOfRange.
        /// </summary>
        public string Category => "IPC SM";

        [LookupSource(LookupEntities.SmallTreeTallyClass), EntityMap]
        public string Class
        {
            get => _class;
            set => Set(nameof(Class), value, ref _class);
        }

        [EntityMap]
        public Guid GridId
        {
            get => _gridId;
            set => Set(nameof(GridId), value, ref _gridId);
        }

        /// <summary>
        /// A plain auto-property: assigning it does not go through Set, and it carries no EntityMap
        /// attribute.
        /// </summary>
        public Guid? PlotId { get; set; }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get => _plotMeasurementId;
            set => Set(nameof(PlotMeasurementId), value, ref _plotMeasurementId);
        }

        [EntityMap]
        public int TreeCount
        {
            get => _treeCount;
            set => Set(nameof(TreeCount), value, ref _treeCount);
        }

        [EntityMap, LookupSource(LookupEntities.TreeSpecies)]
        public string TreeSpecies
        {
            get => _treeSpecies;
            set => Set(nameof(TreeSpecies), value, ref _treeSpecies);
        }

        /// <summary>
        /// Returns null for a null obj. Otherwise it casts, so an argument of another type throws
        /// InvalidCastException. PlotId can also come back as null for a valid instance.
        /// </summary>
        static object GetProxy(object obj, string name)
        {
            object rValue = null;

            if (obj != null)
            {
                var smallTreeTallyVm = (SmallTreeTallyVm) obj;

                switch (name)
                {
                    case nameof(Id):
                        rValue = smallTreeTallyVm.Id;
                        break;
                    case nameof(Class):
                        rValue = smallTreeTallyVm.Class;
                        break;
                    case nameof(GridId):
                        rValue = smallTreeTallyVm.GridId;
                        break;
                    case nameof(TreeCount):
                        rValue = smallTreeTallyVm.TreeCount;
                        break;
                    case nameof(TreeSpecies):
                        rValue = smallTreeTallyVm.TreeSpecies;
                        break;
                    case nameof(PlotMeasurementId):
                        rValue = smallTreeTallyVm.PlotMeasurementId;
                        break;
                    case nameof(PlotId):
                        rValue = smallTreeTallyVm.PlotId;
                        break;
                    // Unrecognised names are passed to GetProxyOutOfRange with the instance; if
                    // that call returns, null is returned.
                    default:
                        ProxyData.GetProxyOutOfRange(name, smallTreeTallyVm);
                        break;
                }
            }

            return rValue;
        }
    }
}
