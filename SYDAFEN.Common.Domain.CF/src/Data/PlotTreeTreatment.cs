/*
 * PlotTreeTreatment is a serializable mapped entity. It records a treatment's lookup-coded type,
 * an optional percent and year, and its owning SuccessionHistory, held both as an object reference
 * and as an id. Scalar values are written through Set and the object reference through SetObject.
 * GetProxy returns any property by name as a boxed object.
 */
#region Directives

using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Validation;

#endregion Directives

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("PlotTreeTreatment")]
    public class PlotTreeTreatment : IdSelfTracking
    {
        #region Fields

        private SuccessionHistory _successionHistory;
        /// <summary>
        /// This id is a non-nullable Guid, so it always holds some value, unlike the nullable
        /// percent and year. It is kept apart from _successionHistory, and setting either property
        /// leaves the other unchanged.
        /// </summary>
        private Guid _successionHistoryId;
        /// <summary>
        /// TreatmentPercent and Year are nullable, so an unset value is distinct from zero. Both
        /// are written through Set like the other mapped values.
        /// </summary>
        private int? _treatmentPercent;
        private string _treatmentType;
        private int? _year;

        #endregion Fields

        #region Properties

        public SuccessionHistory SuccessionHistory
        {
            get { return _successionHistory; }
            set { SetObject(value, ref _successionHistory); }
        }

        [EntityMap]
        public Guid SuccessionHistoryId
        {
            get { return _successionHistoryId; }
            set { Set(value, ref _successionHistoryId); }
        }

        [EntityMap]
        public int? TreatmentPercent
        {
            get { return _treatmentPercent; }
            set { Set(value, ref _treatmentPercent); }
        }

        /// <summary>
        /// The attribute ties TreatmentType to the PlotTreatmentType lookup, while the value is
        /// stored as a plain string.
        /// </summary>
        [EntityMap]
        [LookupSource("PlotTreatmentType")]
        public string TreatmentType
        {
            get { return _treatmentType; }
            set { Set(value, ref _treatmentType); }
        }

        [EntityMap]
        public int? Year
        {
            get { return _year; }
            set { Set(value, ref _year); }
        }

        #endregion Properties
        /// <summary>
        /// A null obj returns null. Any other object is cast to PlotTreeTreatment, which throws for
        /// other types, and the matching case boxes that property into result. An unset
        /// TreatmentPercent or Year boxes to null, while SuccessionHistoryId always boxes to a
        /// Guid. An unknown name goes to ProxyData.GetProxyOutOfRange, and null is returned if that
        /// call returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                PlotTreeTreatment o = (PlotTreeTreatment)obj;

                switch (name)
                {
                    case "Id":
                        result = o.Id;
                        break;
                    case "SuccessionHistory":
                        result = o.SuccessionHistory;
                        break;
                    case "SuccessionHistoryId":
                        result = o.SuccessionHistoryId;
                        break;
                    case "TreatmentPercent":
                        result = o.TreatmentPercent;
                        break;
                    case "TreatmentType":
                        result = o.TreatmentType;
                        break;

                    case "Year":
                        result = o.Year;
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
