/*
 * Stores a polygon boundary walk-through for a site visit: an azimuth and a distance from the IPC
 * to the boundary, from which four pin bearings in degrees are derived. Setting Azimuth or
 * IpcToBoundaryDistance stores the value and then recomputes all four pins. Pins can also be set
 * directly, but the next recompute overwrites them. GetProxy exposes the inputs, the pins, Id and
 * SiteVisitId by name.
 */
using System;
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    [Table("PolygonBoundary")]
    [EntityMap("PolygonBoundary")]
    public class WalkThruVm:IdSelfTracking
    {
        /// <summary>
        /// Distances at or below this value, including negative ones, count as zero and put every
        /// pin at 0.
        /// </summary>
        private const float _FLOATING_POINT_TOLERANCE = 0.0001f;
        int _azimuth;
        float _ipcToBoundaryDistance;
        float _pin1;
        float _pin2;
        float _pin3;
        float _pin4;

        [EntityMap]
        public int Azimuth
        {
            get => _azimuth;
            set
            {
                // Set must run before the recompute, because CalculatePinValues reads Azimuth
                // through the getter.
                Set(nameof(Azimuth), value, ref _azimuth);
                CalculatePinValues();
            }
        }
        /// <summary>
        /// Hides the base Id. Assigning Guid.Empty generates a fresh Guid and sets IsNew to true;
        /// any other value is kept and sets IsNew to false, so IsNew follows the last assignment.
        /// </summary>
        [EntityMap]
        public new Guid Id
        {
            get => base.Id;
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
        [EntityMap]
        public float IpcToBoundaryDistance
        {
            get => _ipcToBoundaryDistance;
            set
            {
                // As with Azimuth, the value is stored first so the recompute sees the new
                // distance.
                Set(nameof(IpcToBoundaryDistance), value, ref _ipcToBoundaryDistance);
                CalculatePinValues();
            }
        }

        /// <summary>
        /// The pins are outputs folded by FixAngleRange and carry no EntityMap attribute, unlike
        /// the inputs.
        /// </summary>
        public float Pin1
        {
            get => _pin1;
            set => Set(nameof(Pin1), value, ref _pin1);
        }

        public float Pin2
        {
            get => _pin2;
            set => Set(nameof(Pin2), value, ref _pin2);
        }

        public float Pin3
        {
            get => _pin3;
            set => Set(nameof(Pin3), value, ref _pin3);
        }

        public float Pin4
        {
            get => _pin4;
            set => Set(nameof(Pin4), value, ref _pin4);
        }

        [EntityMap]
        public Guid SiteVisitId { get; set; }

        /// <summary>
        /// Called by both input setters and can also be called directly. Acos results are converted
        /// to degrees with 180/π. Each pin is folded by FixAngleRange, replaced with 0 if it is
        /// NaN, and written through Set.
        /// </summary>
        public void CalculatePinValues()
        {
            //If IpcToBoundaryDistance is 0 set all pins to 0
            if (IpcToBoundaryDistance <= _FLOATING_POINT_TOLERANCE)
            {
                Pin1 = 0;
                Pin2 = 0;
                Pin3 = 0;
                Pin4 = 0;
                return;
            }

            // base_angle = azimuth - 90
            var baseAngle = FixAngleRange(Azimuth - 90);

            // delta_angle = acos (IpcToBoundaryDistance/2/11.28)
            var deltaAngle = Math.Acos(IpcToBoundaryDistance/ 2 / TreeConstants.CMI_PLOT_RADIUS) * 180/ Math.PI;

            // pin1 = base_angle + delta_angle
            var pin1 = deltaAngle + baseAngle;
            // Example: Azimuth 30 gives baseAngle -60, folded to 300. A distance equal to the plot
            // radius gives deltaAngle acos(0.5) = 60, so pin1 = 360, which folds to 0, and pin2 =
            // 240.
            Pin1 = FixAngleRange(pin1);
            // Math.Acos yields NaN when its argument exceeds 1, which here means a distance over
            // twice the plot radius. FixAngleRange passes NaN through because every comparison
            // with NaN is false, and this check turns it into 0.
            if(Double.IsNaN(Pin1))  { Pin1 = 0; }

            // pin2 = base_angle - delta_angle
            var pin2 = baseAngle - deltaAngle;
              Pin2 = FixAngleRange(pin2);
            if (Double.IsNaN(Pin2)) { Pin2 = 0; }

            // delta_angle2 = acos(IpcToBoundaryDistance/11.28)
            var deltaAngle2 = Math.Acos(IpcToBoundaryDistance/ TreeConstants.CMI_PLOT_RADIUS) * 180 / Math.PI;
            
            // pin3 = base_angle + delta_angle2
            var pin3 = deltaAngle2 + baseAngle;
            // deltaAngle2 divides the full distance by the radius, so it becomes NaN as soon as
            // the distance exceeds the radius. At exactly the radius, acos(1) = 0, so Pin3 and
            // Pin4 both equal the base angle, 300 in the example above.
            Pin3 = FixAngleRange(pin3);
            if (Double.IsNaN(Pin3)) { Pin3 = 0; }

            // pin4 = base_angle - delta_angle2
            var pin4 = baseAngle - deltaAngle2;
            Pin4 = FixAngleRange(pin4);
            if (Double.IsNaN(Pin4)) { Pin4 = 0; }
        }

        /// <summary>
        /// Fixes an angle range so it fits in 0-359 range
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns></returns>
        private int FixAngleRange(int angle)
        {
            // Adds or subtracts 360 only once, so only inputs from -360 to 719 land in 0-359. For
            // Azimuth in 0-359, the argument Azimuth - 90 lies between -90 and 269.
            if (angle < 0)
                return angle + 360;

            return angle > 359 ? angle - 360 : angle;
        }

        /// <summary>
        /// Fixes an angle range so it fits in 0-359 range
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns></returns>
        private float FixAngleRange(double angle)
        {
            // The same single-step fold for doubles, then narrowed to float; NaN falls through
            // both tests unchanged.
            return (float)(angle < 0 ? angle + 360 : angle > 359 ? angle - 360 : angle);
        }

        /// <summary>
        /// Returns null for a null obj, otherwise casts. The Id case reads the hiding property,
        /// which returns base.Id.
        /// </summary>
        static object GetProxy(object obj, string name)
        {
            object rValue = null;

            if (obj != null)
            {
                var walkThruVm = (WalkThruVm) obj;

                switch (name)
                {
                    case nameof(Id):
                        rValue = walkThruVm.Id;
                        break;
                    case nameof(Azimuth):
                        rValue = walkThruVm.Azimuth;
                        break;
                    case nameof(IpcToBoundaryDistance):
                        rValue = walkThruVm.IpcToBoundaryDistance;
                        break;
                    case nameof(Pin1):
                        rValue = walkThruVm.Pin1;
                        break;
                    case nameof(Pin2):
                        rValue = walkThruVm.Pin2;
                        break;
                    case nameof(Pin3):
                        rValue = walkThruVm.Pin3;
                        break;
                    case nameof(Pin4):
                        rValue = walkThruVm.Pin4;
                        break;
                    case nameof(SiteVisitId):
                        rValue = walkThruVm.SiteVisitId;
                        break;
                    // Unknown names go to GetProxyOutOfRange with the instance; if that call
                    // returns, null is returned.
                    default:
                        ProxyData.GetProxyOutOfRange(name, walkThruVm);
                        break;
                }
            }

            return rValue;
        }
    }
}
