/*
 * Describes a soil sample from a plot measurement: where and how it was taken, its depth range and
 * size, its horizons, and a derived Volume. The TopDepth, BottomDepth, Width, Length and Method
 * setters each call CalculateVolume after Set, so Volume is recomputed whenever one of them
 * changes, in whatever order they are assigned. Volume itself is not mapped; it is written by
 * CalculateVolume or by a direct assignment.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    public class SoilSample : IdSelfTracking
    {
        private float? _bottomDepth;
        [EntityMap]
        public float? BottomDepth
        {
            get { return _bottomDepth; }
            set
            {
                Set("BottomDepth", value, ref _bottomDepth);
                CalculateVolume();
            }
        }
        private string _horizonMeasurementType;
        /// <summary>
        /// HorizonMeasurementType
        /// </summary>
        [EntityMap]
        [LookupSource("HorizonMeasurementType")]
        public string HorizonMeasurementType
        {
            get { return _horizonMeasurementType; }
            set { Set("HorizonMeasurementType", value, ref _horizonMeasurementType); }
        }

        private IIdSelfTrackingCollection<SoilHorizon> _horizons;
        public IIdSelfTrackingCollection<SoilHorizon> Horizons
        {
            get { return _horizons; }
            set { Set("Horizons", value, ref _horizons); }
        }

        public SoilSample()
        {
            Horizons = new IdSelfTrackingCollection<SoilHorizon> ();
        }

        private int? _length;
        [EntityMap]
        public int? Length
        {
            get { return _length; }
            set
            {
                Set("Length", value, ref _length);
                CalculateVolume();
            }
        }

        private string _location;
        [EntityMap]
        [LookupSource("SoilPitLocation")]
        public string Location
        {
            get { return _location; }
            set { Set("Location", value, ref _location); }
        }

        private string _method;
        [EntityMap]
        [LookupSource("SoilSampleMethod")]
        public string Method
        {
            get { return _method; }
            set
            {
                Set("Method", value, ref _method);
                CalculateVolume();
            }
        }

        private int _number;
        [EntityMap]
        public int Number
        {
            get { return _number; }
            set { Set("Number", value, ref _number); }
        }

        public PlotMeasurement PlotMeasurement { get; set; }
        [EntityMap]
        public Guid PlotMeasurementId { get; set; }

        private string _sampleType;
        [EntityMap]
        [LookupSource("SoilSampleType")]
        public string SampleType
        {
            get { return _sampleType; }
            set { Set("SampleType", value, ref _sampleType); }
        }

        private float? _topDepth;
        [EntityMap]
        public float? TopDepth
        {
            get { return _topDepth; }
            set
            {
                Set("TopDepth", value, ref _topDepth);
                CalculateVolume();
            }
        }

        private int? _volume;

        public int? Volume
        {
            get { return _volume; }
            set { Set("Volume", value, ref _volume); }
        }

        private int? _width;
        [EntityMap]
        public int? Width
        {
            get { return _width; }
            set
            {
                Set("Width", value, ref _width);
                CalculateVolume();
            }
        }

        /// <summary>
        /// Computes Volume only when Method is set and is not F, TopDepth, BottomDepth and Width
        /// are all present, and BottomDepth is greater than TopDepth. Otherwise it returns early,
        /// and Volume keeps its last value.
        /// </summary>
        private void CalculateVolume()
        {
            if (_method.IsNullOrWhiteSpace()) return;
            if (_method == "F") return;
            if (_topDepth == null || _bottomDepth == null || _width == null) return;
            if (_bottomDepth <= _topDepth) return;
            // With a Length, the sample is treated as a box of depth times width times length,
            // e.g. top 10, bottom 25.5, width 4 and length 3 give 15.5 * 4 * 3 = 186.
            if (_length.HasValue)
            {
                var depth = _bottomDepth - _topDepth;
                var width = _width.Value;
                var area = depth * width;
                var length = _length.Value;
                var volume = area * length;
                Volume = (int)volume;
            }
            else
            {
                // Without a Length, Width serves as the diameter of a cylinder whose height is the
                // depth, e.g. width 6 and depth 15.5 give pi * 9 * 15.5, about 438.25.
                var radius = _width.Value / 2.0;
                var area = Math.PI * radius * radius;
                var length = _bottomDepth - _topDepth;
                var volume = area * length;
                // The int cast drops the fraction, so 438.25 is stored as 438.
                Volume = (int)volume;
            }
        }
    }
}
