/*
 * Holds one soil sample for a plot measurement, with its depths, dimensions, method and type
 * codes, a collection of horizons and a derived volume. Setting TopDepth, BottomDepth, Width,
 * Length or Method re-runs CalculateVolume. CalculateVolume reads the private fields and writes
 * Volume as a cylinder when Length is null, or as a rectangular block otherwise. The constructor
 * seeds an empty horizon collection, and GetProxy reads any property back by name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// No class-level EntityMap here, and Volume, Horizons and PlotMeasurement carry no EntityMap
    /// either.
    /// </summary>
    [Serializable]
    public class SoilSample : IdSelfTracking
    {
        private float? _bottomDepth;
        private int? _length;
        private int _number;
        private float? _topDepth;
        private int? _width;

        #region Public Properties

        [EntityMap]
        public float? BottomDepth
        {
            get { return _bottomDepth; }
            set
            {

                Set("BottomDepth",value,ref _bottomDepth);
                // CalculateVolume reads the backing fields, not the incoming value, so it must run
                // after Set; swapping these lines would compute from the old depth.
                CalculateVolume();
            }
        }

        [EntityMap]
        [LookupSource("HorizonMeasurementType")]
        public string HorizonMeasurementType
        {
            get { return _horizonMeasurementType; }
            set { Set("HorizonMeasurementType", value, ref _horizonMeasurementType); }
        }

        public IIdSelfTrackingCollection<SoilHorizon> Horizons
        {
            get { return _horizons; }
            set { Set("Horizons", value, ref _horizons); }
        }

        [EntityMap]
        public int? Length
        {
            get { return _length; }
            set
            {

                Set("Length",value,ref _length);
                CalculateVolume();

            }
        }

        [EntityMap]
        [LookupSource("SoilPitLocation")]
        public string Location
        {
            get { return _location; }
            set { Set("Location", value, ref _location); }
        }

        /// <summary>
        /// Changing the method recomputes too, since the method decides whether any volume is
        /// computed.
        /// </summary>
        [LookupSource("SoilSampleMethod")]
        [EntityMap]
        public string Method
        {
            get { return _method; }
            set { Set("Method", value, ref _method); 
                  CalculateVolume(); }

        }

        [EntityMap]
        public int Number
        {
            get { return _number; }
            set { Set("Number", value, ref _number); }
        }

        /// <summary>
        /// These two are auto-properties and bypass Set, unlike the other properties here.
        /// </summary>
        public PlotMeasurement PlotMeasurement { get; set; }

        [EntityMap]
        public Guid PlotMeasurementId { get; set; }

        [EntityMap]
        [LookupSource("SoilSampleType")]
        public string SampleType
        {
            get { return _sampleType; }
            set { Set("SampleType", value, ref _sampleType); }
        }

        [EntityMap]
        public float? TopDepth
        {
            get { return _topDepth; }
            set { Set("TopDepth", value, ref _topDepth);
                  CalculateVolume();}
        }

        /// <summary>
        /// Derived by CalculateVolume but also publicly settable; when the calculation is skipped,
        /// whatever value is already here is left as it was.
        /// </summary>
        public int? Volume
        {
            get { return _volume; }
            set { Set("Volume", value, ref _volume); }
        }

        [EntityMap]
        public int? Width
        {
            get { return _width; }
            set { Set("Width", value, ref _width);
                  CalculateVolume();}

        }


        #endregion
        private string _location;
        private IIdSelfTrackingCollection<SoilHorizon> _horizons;
        private string _method;
        private string _sampleType;
        private string _horizonMeasurementType;
        private int? _volume;

        public SoilSample()
        {
            // Assigned through the Horizons setter so a new sample starts with an empty collection
            // rather than null.
            Horizons = new IdSelfTrackingCollection<SoilHorizon>();
        }
        /// <summary>
        /// Leaves Volume unchanged when the method is null, empty or whitespace, when it is F, or
        /// when a depth or Width is missing.
        /// </summary>
        private void CalculateVolume()
        {
            
            if(!StringExtension.IsNullOrWhiteSpace(_method))
            {
                if(_method == "F")
                {
                    return;
                }

                // Requires a positive depth span: equal or reversed depths leave Volume unchanged.
                if (_topDepth != null && _bottomDepth != null && _width != null && (_bottomDepth > _topDepth))
                {
                    if (_length == null)
                    {
                        // With no Length the sample is a cylinder whose diameter is Width: Width
                        // 5, depths 0 to 10 gives radius 2.5, area about 19.63 and volume about
                        // 196.35, which the int cast truncates to 196.
                        var radius = ((float)_width) / 2;
                        var Area = Math.PI * radius * radius;
                        var volume = Area * (_bottomDepth - _topDepth);
                        Volume = (int)volume;
                        
                    }
                    else
                    {

                        // Otherwise the volume is depth span × Width × Length, in float: depths 2
                        // to 12, Width 5 and Length 4 give 10 × 5 × 4 = 200.
                        var Area = (((float)_bottomDepth - (float)_topDepth)) * (float)_width;
                        var volume = Area * (float)_length;
                        Volume =(int)volume;
                        
                    }
                }

            }
        }

        #region Contained Class Property Access
        /// This method is used by the merge utility class to access those properties that are 
        /// defined in main or data tier contained classes.
        /// The Name parameter is the name of a property of the contained class.
        /// The primary class used in creating instances of this class must know
        /// how to handle the associated tables.
        private static object GetProxy(object obj, string name)
            {
                object proxyObj = null;
                // Null obj returns null; an object of any other type throws on the cast.
                if (obj != null)
             {
                    var cast = (SoilSample) obj;
                    switch (name)
                    {
                        case "Id":
                            proxyObj = cast.Id;
                            break;
                        case "BottomDepth":
                            proxyObj = cast.BottomDepth;
                            break;
                        case "HorizonMeasurementType":
                            proxyObj = cast.HorizonMeasurementType;
                            break;
                        // Returns the live collection reference, not a copy.
                        case "Horizons":
                            proxyObj = cast.Horizons;
                            break;
                        case "Length":
                            proxyObj = cast.Length;
                            break;
                        case "Location":
                            proxyObj = cast.Location;
                            break;
                        case "Method":
                            proxyObj = cast.Method;
                            break;
                        case "Number":
                            proxyObj = cast.Number;
                            break;
                        case "PlotMeasurement":
                            proxyObj = cast.PlotMeasurement;
                            break;
                        case "PlotMeasurementId":
                            proxyObj = cast.PlotMeasurementId;
                            break;
                        case "SampleType":
                            proxyObj = cast.SampleType;
                            break;
                        case "TopDepth":
                            proxyObj = cast.TopDepth;
                            break;
                        case "Volume":
                            proxyObj = cast.Volume;
                            break;
                        case "Width":
                            proxyObj = cast.Width;
                            break;

                        // Unmatched names, which are compared case-sensitively, go to
                        // GetProxyOutOfRange; if that returns, null comes back.
                        default:
                            SYDAFEN.Common.Utility.BaseClass.ProxyData.
                                GetProxyOutOfRange(name,cast);
                            break;
                    }
                }
                return proxyObj;
            }

        #endregion
    }
}
