// Stands in for Microsoft.WindowsMobile.Samples.Location's Gps (the GPS intermediate driver): Open starts
// reading the position file named by the App.config key GpsPositionFile (beside the exe, or a full path),
// one reading a line "latitude,longitude,elevation,satellites,hdop,pdop", and raises LocationChanged each second
// with the next line (the last one repeats). Without the key or the file the device reports no fix.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;

namespace Microsoft.WindowsMobile.Samples.Location
{
    public enum GpsServiceState { Off = 0, On, StartingUp, ShuttingDown, Unloading, Uninitialized, Unknown = -1 }

    public class GpsDeviceState
    {
        public GpsDeviceState(GpsServiceState device, GpsServiceState service) { DeviceState = device; ServiceState = service; }
        public GpsServiceState DeviceState { get; private set; }
        public GpsServiceState ServiceState { get; private set; }
    }

    public class DeviceStateChangedEventArgs : EventArgs
    {
        public DeviceStateChangedEventArgs(GpsDeviceState state) { DeviceState = state; }
        public GpsDeviceState DeviceState { get; private set; }
    }

    public class LocationChangedEventArgs : EventArgs
    {
        public LocationChangedEventArgs(GpsPosition position) { Position = position; }
        public GpsPosition Position { get; private set; }
    }

    public delegate void DeviceStateChangedEventHandler(object sender, DeviceStateChangedEventArgs args);

    public delegate void LocationChangedEventHandler(object sender, LocationChangedEventArgs args);

    public class Gps
    {
        private Timer _timer;
        private string[] _lines;
        private int _next;
        private DateTime _start;

        public event DeviceStateChangedEventHandler DeviceStateChanged;

        public event LocationChangedEventHandler LocationChanged;

        public bool Opened { get { return _timer != null; } }

        public void Open()
        {
            if (Opened) return;
            string file = PositionFile();
            _lines = file != null && File.Exists(file)
                ? File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")).ToArray()
                : new string[0];
            _next = 0;
            _start = DateTime.UtcNow.AddTicks(-(DateTime.UtcNow.Ticks % TimeSpan.TicksPerSecond));
            _timer = new Timer(Tick, null, 200, 1000);
            var state = _lines.Length > 0 ? GpsServiceState.On : GpsServiceState.Off;
            DeviceStateChanged?.Invoke(this, new DeviceStateChangedEventArgs(new GpsDeviceState(state, GpsServiceState.On)));
        }

        public void Close()
        {
            if (_timer == null) return;
            _timer.Dispose();
            _timer = null;
            DeviceStateChanged?.Invoke(this, new DeviceStateChangedEventArgs(new GpsDeviceState(GpsServiceState.Off, GpsServiceState.Off)));
        }

        private void Tick(object state)
        {
            if (_lines.Length == 0 || _timer == null) return;
            var position = Parse(_lines[Math.Min(_next, _lines.Length - 1)]);
            // Whole seconds apart, as a receiver's once-a-second fixes are.
            position.Time = _start.AddSeconds(_next);
            _next++;
            LocationChanged?.Invoke(this, new LocationChangedEventArgs(position));
        }

        /// <summary>One reading: latitude, longitude, then optionally elevation, satellites, hdop, pdop.</summary>
        internal static GpsPosition Parse(string line)
        {
            var values = line.Split(',').Select(s => double.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
            // Fields a line leaves out get fixed values here (4 satellites, dilutions of 1) and
            // are still marked valid, and the time is made up from the start second; the real
            // driver marks a field valid only when the receiver supplied it.
            int satellites = values.Length > 3 ? (int)values[3] : 4;
            return new GpsPosition
            {
                Latitude = values[0], LatitudeValid = true,
                Longitude = values[1], LongitudeValid = true,
                SeaLevelAltitude = values.Length > 2 ? (float)values[2] : 0f, SeaLevelAltitudeValid = values.Length > 2,
                SatelliteCount = satellites, SatelliteCountValid = true,
                SatellitesInViewCount = satellites, SatellitesInViewCountValid = true,
                HorizontalDilutionOfPrecision = values.Length > 4 ? (float)values[4] : 1f, HorizontalDilutionOfPrecisionValid = true,
                PositionDilutionOfPrecision = values.Length > 5 ? (float)values[5] : 1f, PositionDilutionOfPrecisionValid = true,
                TimeValid = true
            };
        }

        private static string PositionFile()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string config = Path.Combine(dir, "App.config");
            if (!File.Exists(config)) return null;
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(config);
            foreach (XmlElement add in doc.GetElementsByTagName("add"))
            {
                if (add.GetAttribute("key") == "GpsPositionFile")
                    return Path.Combine(dir, add.GetAttribute("value"));
            }
            return null;
        }
    }
}
