/*
 * Holds one loss-indicator entry for a tree measurement, made of lookup codes for the indicator,
 * form, scar and location, plus optional counts and measurements. Each mapped property writes
 * through the base class's Set with its own name, and TreeMeasurement goes through SetObject.
 * GetProxy reads all fifteen values, Id included, back by name. No setter validates or normalizes
 * its value, and none touches another property, so consistency between related fields is left to
 * callers.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("TreeLossIndicator")]
    public class TreeLossIndicator : IdSelfTracking
    {
        #region Private Members

        /// <summary>
        /// The string fields hold codes and are stored exactly as given, with no trimming or
        /// blank-to-null step like the one in TreeDamage.
        /// </summary>
        private string _code;
        private string _form;
        private string _formSeverityImpact;
        /// <summary>
        /// Nullable numerics use null for "not recorded", so a Frequency of 0 is a real value,
        /// distinct from a missing one.
        /// </summary>
        private int? _frequency;
        private float? _indicatorWidth;
        /// <summary>
        /// LocationFrom and LocationTo are independent: nothing checks that From is below To, and
        /// either one can be null on its own.
        /// </summary>
        private float? _locationFrom;
        private float? _locationTo;
        private string _scar;
        private string _stemScar;
        private string _stemScarSeverity;
        private int? _stemsBelowDbh;
        private string _treeLossIndicatorLocation;
        private TreeMeasurement _treeMeasurement;
        private Guid _treeMeasurementId;

        #endregion

        #region Public Properties

        /// <summary>
        /// Code is the only property here whose LookupSource name differs from its own name.
        /// </summary>
        [LookupSource("TreeLossIndicator")]
        [EntityMap]
        public string Code
        {
            get { return _code; }
            set
            {
                // The literal passed to Set must be kept equal to the property name and to its
                // GetProxy case label whenever either is renamed.
                Set("Code", value, ref _code);
            }
        }

        [LookupSource("Form")]
        [EntityMap]
        public string Form
        {
            get { return _form; }
            set
            {
                Set("Form", value, ref _form);
            }
        }

        [LookupSource("FormSeverityImpact")]
        [EntityMap]
        public string FormSeverityImpact
        {
            get { return _formSeverityImpact; }
            set
            {
                Set("FormSeverityImpact", value, ref _formSeverityImpact);
            }
        }

        [EntityMap]
        public int? Frequency
        {
            get { return _frequency; }
            set
            {
                Set("Frequency", value, ref _frequency);
            }
        }

        [EntityMap]
        public float? IndicatorWidth
        {
            get { return _indicatorWidth; }
            set
            {
                // Single precision means a value such as 0.1 is kept as the nearest float rather
                // than exactly.
                Set("IndicatorWidth", value, ref _indicatorWidth);
            }
        }

        [EntityMap]
        public float? LocationFrom
        {
            get { return _locationFrom; }
            set
            {
                Set("LocationFrom", value, ref _locationFrom);
            }
        }

        [EntityMap]
        public float? LocationTo
        {
            get { return _locationTo; }
            set
            {
                Set("LocationTo", value, ref _locationTo);
            }
        }

        [LookupSource("Scar")]
        [EntityMap]
        public string Scar
        {
            get { return _scar; }
            set
            {
                Set("Scar", value, ref _scar);
            }
        }

        [EntityMap]
        public int? StemsBelowDbh
        {
            get { return _stemsBelowDbh; }
            set
            {
                Set("StemsBelowDbh", value, ref _stemsBelowDbh);
            }
        }

        [LookupSource("StemScar")]
        [EntityMap]
        public string StemScar
        {
            get { return _stemScar; }
            set
            {
                Set("StemScar", value, ref _stemScar);
            }
        }

        [LookupSource("StemScarSeverity")]
        [EntityMap]
        public string StemScarSeverity
        {
            get { return _stemScarSeverity; }
            set
            {
                Set("StemScarSeverity", value, ref _stemScarSeverity);
            }
        }

        [LookupSource("TreeLossIndicatorLocation")]
        [EntityMap]
        public string TreeLossIndicatorLocation
        {
            get { return _treeLossIndicatorLocation; }
            set
            {
                Set("TreeLossIndicatorLocation", value, ref _treeLossIndicatorLocation);
            }
        }

        /// <summary>
        /// This navigation reference has no EntityMap attribute, is set through SetObject, and is
        /// not kept in sync with TreeMeasurementId.
        /// </summary>
        public TreeMeasurement TreeMeasurement
        {
            get { return _treeMeasurement; }
            set { SetObject("TreeMeasurement", value, ref _treeMeasurement); }
        }

        [EntityMap]
        public Guid TreeMeasurementId
        {
            get { return _treeMeasurementId; }
            set
            {
                Set("TreeMeasurementId", value, ref _treeMeasurementId);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the value of the named property
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object definite = null;
            if (obj != null)
            {
                // A non-TreeLossIndicator argument makes this cast throw InvalidCastException,
                // while a null obj skips it and returns null.
                var src = (TreeLossIndicator)obj;
                // The case order is not alphabetical, with Code near the end, but order has no
                // effect because a string switch matches on exact, case-sensitive equality; "code"
                // would fall to the default branch.
                switch (name)
                {
                    case "Id":
                        definite = src.Id;
                        break;

                    case "Form":
                        definite = src.Form;
                        break;

                    case "FormSeverityImpact":
                        definite = src.FormSeverityImpact;
                        break;

                    case "Frequency":
                        definite = src.Frequency;
                        break;

                    case "IndicatorWidth":
                        definite = src.IndicatorWidth;
                        break;

                    case "LocationFrom":
                        definite = src.LocationFrom;
                        break;

                    case "LocationTo":
                        definite = src.LocationTo;
                        break;

                    case "Scar":
                        definite = src.Scar;
                        break;

                    case "StemsBelowDbh":
                        definite = src.StemsBelowDbh;
                        break;

                    case "StemScar":
                        definite = src.StemScar;
                        break;

                    case "StemScarSeverity":
                        definite = src.StemScarSeverity;
                        break;

                    case "Code":
                        definite = src.Code;
                        break;

                    case "TreeLossIndicatorLocation":
                        definite = src.TreeLossIndicatorLocation;
                        break;

                    case "TreeMeasurement":
                        definite = src.TreeMeasurement;
                        break;

                    case "TreeMeasurementId":
                        definite = src.TreeMeasurementId;
                        break;

                    default:
                        // Names not listed go to the shared out-of-range handler; should it
                        // return, the method gives back null, the same as for an empty nullable
                        // property.
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, src);
                        break;
                }
            }

            return definite;
        }

        #endregion
    }
}
