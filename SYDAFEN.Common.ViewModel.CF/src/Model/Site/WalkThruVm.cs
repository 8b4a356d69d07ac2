using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.ViewModel.Model.Site
{
    // A walk thru entry defines the cardinal direction from the IPC plot center
    // to a walk thru stop it starts the search process for a polygon boundary
    // note there are now four pin points for a walk, as the boundary may not be
    // where the Inventory Plot Corner == 100, plus the doubling of the IpcToBoundary distance
    [Table("PolygonBoundary", 1, SqlOperationMode.Insert)]
    [EntityMap("PolygonBoundary")]
    public class WalkThruVm : IdSelfTracking
    {
        /// <summary>
        /// Pin values whose IpcToBoundaryDistance is at or below this tolerance are treated as zero
        /// distance, so all four pins are reset to 0.
        /// </summary>
        private const float _FLOATING_POINT_TOLERANCE = 0.0001f;  // This is arbitrary, and may be increased to a large value

        // back fields
        private int _azimuth;
        private float _ipcToBoundaryDistance;
        private float _pin1;
        private float _pin2;
        private float _pin3;
        private float _pin4;

        /// <summary>
        /// Setting the azimuth stores the value first and then recomputes the pins, so the
        /// calculation always reads the new azimuth.
        /// </summary>
        [EntityMap]
        public int Azimuth
        {
            get { return _azimuth; }
            set
            {
                Set(nameof(Azimuth), value, ref _azimuth);
                CalculatePinValues();
            }
        }

        /// <summary>
        /// An empty Guid marks a record that has not been saved. It is replaced with a fresh Guid
        /// and flagged IsNew; any other value is kept and flagged as existing.
        /// </summary>
        [EntityMap]
        public new Guid Id
        {
            get { return base.Id; }
            set
            {
                if (value == Guid.Empty)
                {
                    base.Id = Guid.NewGuid();
                    IsNew = true;
                }
                else
                {
                    base.Id = value;
                    IsNew = false;
                }
            }
        }

        /// <summary>
        /// As with Azimuth, the value is stored before CalculatePinValues runs, so the pins reflect
        /// the new distance.
        /// </summary>
        [EntityMap]
        public float IpcToBoundaryDistance
        {
            get { return _ipcToBoundaryDistance; }
            set
            {
                Set(nameof(IpcToBoundaryDistance), value, ref _ipcToBoundaryDistance);
                CalculatePinValues();
            }
        }

        /// <summary>
        /// Pin1 to Pin4 are not mapped to the entity and are derived from Azimuth and
        /// IpcToBoundaryDistance. A value set directly is overwritten the next time either input
        /// changes.
        /// </summary>
        public float Pin1
        {
            get { return _pin1; }
            set { Set(nameof(Pin1), value, ref _pin1); }
        }

        public float Pin2
        {
            get { return _pin2; }
            set { Set(nameof(Pin2), value, ref _pin2); }
        }

        public float Pin3
        {
            get { return _pin3; }
            set { Set(nameof(Pin3), value, ref _pin3); }
        }

        public float Pin4
        {
            get { return _pin4; }
            set { Set(nameof(Pin4), value, ref _pin4); }
        }

        [EntityMap]
        public Guid SiteVisitId { get; set; }

        /// <summary>
        /// Derives four pin bearings in degrees on each side of the azimuth rotated by -90. Pin1
        /// and Pin2 use half the distance, and Pin3 and Pin4 use the full distance, each measured
        /// against 11.28.
        /// </summary>
        public void CalculatePinValues()
        {
            // A zero or negative distance clears every pin and skips the trigonometry.
            if (IpcToBoundaryDistance <= _FLOATING_POINT_TOLERANCE)
            {
                Pin1 = 0;
                Pin2 = 0;
                Pin3 = 0;
                Pin4 = 0;
                return;
            }
            // Example: with Azimuth 90 the center angle is 0, and with Azimuth 30 it is -60, which
            // becomes 300.
            var centerAngle = FixAngleRange(Azimuth - 90);

            // Calculate angle from IPC to SWT
            // Everything is degree based
            var IpcToSwt = Math.Acos(IpcToBoundaryDistance / 2 / 11.28f);    // radian
            // Example: with a distance of 11.28, acos(0.5) gives 60 degrees. Above 22.56 the acos
            // argument exceeds 1, the result is NaN, and Pin1 and Pin2 fall back to 0.
            var IpcToSwtDegree = IpcToSwt * 180 / Math.PI;

            // Creat pin points
            var positiveIpcToSwtDegree = IpcToSwtDegree + centerAngle;
            // FixAngleRange passes NaN through unchanged because every comparison with NaN is
            // false, so the NaN check below is still needed.
            Pin1 = FixAngleRange(positiveIpcToSwtDegree);
            if (double.IsNaN(Pin1))
            {
                Pin1 = 0;
            }

            // Example: with center 0 and 60 degrees, this gives -60, which wraps to 300.
            var negativeIpcToSwtDegree = centerAngle - IpcToSwtDegree;
            Pin2 = FixAngleRange(negativeIpcToSwtDegree);
            if (double.IsNaN(Pin2))
            {
                Pin2 = 0;
            }

            // Calculate angle from IPC to long distance point
            var IpcToFinal = Math.Acos(IpcToBoundaryDistance / 11.28f);
            // Example: with a distance of 11.28, acos(1) gives 0 degrees, so Pin3 and Pin4 both
            // equal the center angle. Any distance above 11.28 yields NaN, and these two pins
            // become 0.
            var IpcToFinalDegree = IpcToFinal * 180 / Math.PI;

            // Create pin pioints
            var positiveIpcToFinalDegree = IpcToFinalDegree + centerAngle;
            Pin3 = FixAngleRange(positiveIpcToFinalDegree);
            if (double.IsNaN(Pin3))
            {
                Pin3 = 0;
            }

            var negativeIpcToFinalDegree = centerAngle - IpcToFinalDegree;
            Pin4 = FixAngleRange(negativeIpcToFinalDegree);
            if (double.IsNaN(Pin4))
            {
                Pin4 = 0;
            }
        }

        /// <summary>
        /// Corrects only a single wrap of 360. Example: -60 becomes 300 and 370 becomes 10, but a
        /// value such as 800 is not fully reduced.
        /// </summary>
        private int FixAngleRange(int angle)
        {
            // 1. all new directions  that exceed 360 degrees after conversion SHALL add conversion in decimal degrees
            return angle < 0 ? angle + 360 :
                angle > 359 ? angle - 360 : angle;
        }

        /// <summary>
        /// Double overload of the wrap used for the pins; the result is narrowed to float for the
        /// pin fields.
        /// </summary>
        private float FixAngleRange(double angle)
        {
            // 1. all new directions  that exceed 360 degrees after conversion SHALL add conversion in decimal degrees
            var fixA = angle < 0 ? angle + 360 :
                angle > 359 ? angle - 360 : angle;
            return (float)fixA;
        }

        // reflection doesn't find the following method and fails via type initializer if this is public
        private static object GetProxy(object obj, string name)
        {
            object returnVal = null;
            if (obj != null)
            {
                var myClass = (WalkThruVm)obj;
                switch (name)
                {
                    case "Id":
                        returnVal = myClass.Id;
                        break;
                    case "Azimuth":
                        returnVal = myClass.Azimuth;
                        break;
                    case "IpcToBoundaryDistance":
                        returnVal = myClass.IpcToBoundaryDistance;
                        break;
                    case "Pin1":
                        returnVal = myClass.Pin1;
                        break;
                    case "Pin2":
                        returnVal = myClass.Pin2;
                        break;
                    case "Pin3":
                        returnVal = myClass.Pin3;
                        break;
                    case "Pin4":
                        returnVal = myClass.Pin4;
                        break;
                    case "SiteVisitId":
                        returnVal = myClass.SiteVisitId;
                        break;

                    default:
                        // Names that are not listed fall through to here, and the method returns
                        // null.
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return returnVal;
        }
    }
}
