/*
 * Wraps a Gps device object as a GPS source. OpenGps attaches handlers for device-state and
 * location events and opens the device if it is not already open. CloseGps detaches those handlers
 * and closes the device. A device-state event stores the device and service states as strings, and
 * a location event copies the incoming GpsPosition into the shared _Position object. After either
 * event the UpdateDataHandler callback, if one is set, is invoked with this source as sender so
 * the caller can read GpsState, ServiceState and Position.
 */
using System;
using System.Reflection;
using SYDAFEN.Mobile.UI.GPS;
using Microsoft.WindowsMobile.Samples.Location;

namespace SYDAFEN.Mobile.UI.GPS
{
    public class GpsInternalSource : ISelectGpsSource
    {
        private readonly Gps _gpsMain;
        public GpsPostionOverride _Position;
        public string gpsState;
        public string serviceState;
        public EventHandler updateDataHandler;

        public GpsInternalSource()
        {
            _gpsMain = new Gps();
            // _Position is created once and then filled in place on each fix, so a reference
            // obtained from Position keeps seeing new values unless the Position setter replaces
            // the object.
            _Position = new GpsPostionOverride();

        }


        public void CloseGps()
        {
            // Each OpenGps call adds one more subscription to each event, so OpenGps and CloseGps
            // are meant to be called in pairs.
            _gpsMain.DeviceStateChanged -= gps_DeviceStateChanged;
            _gpsMain.LocationChanged -= gps_LocationChanged;
            _gpsMain.Close();
        }

        public string GpsSource { get { return "Internal"; } }

        public string GpsState
        {
            get
            {
                return gpsState;
            }
            set
            {
                gpsState = value;
            }
        }

        public void OpenGps()
        {
            _gpsMain.DeviceStateChanged += gps_DeviceStateChanged;
            _gpsMain.LocationChanged += gps_LocationChanged;
            // The handlers are attached whether or not the device was already open; only Open
            // itself is skipped.
            if (!(_gpsMain.Opened))
            {
                _gpsMain.Open();
            }
        }

        public GpsPostionOverride Position
        {
            get
            {
                return _Position;
            }
            set
            {
                _Position = value;
            }
        }

        public string ServiceState
        {
            get
            {
                return serviceState;
            }
            set
            {
                serviceState = value;
            }
        }

        public EventHandler UpdateDataHandler
        {
            get
            {
                return updateDataHandler;
            }
            set
            {
                updateDataHandler = value;
            }
        }

        /// <summary>
        /// Copies the position object.
        /// </summary>
        /// <param name="target">The position copied into.</param>
        /// <param name="source">The position copied from.</param>
        public void CopyPositionObject(GpsPostionOverride target, GpsPosition source)
        {
            // For each source property the target's properties are scanned for one with the same
            // name, and break stops at the first match. Source properties with no same-named
            // target property are skipped. For example, a source Latitude value is written to the
            // target Latitude property.
            foreach (var propInfoGpsPosition in source.GetType().GetProperties())
            {
                foreach (var propInfoGpsPositionOverride in target.GetType().GetProperties())
                {
                    if (propInfoGpsPosition.Name == propInfoGpsPositionOverride.Name)
                    {
                        // Time is copied only when source.TimeValid is true; otherwise the
                        // target's Time is set to DateTime.MinValue, so callers can tell that no
                        // valid time came with the fix.
                        if (propInfoGpsPosition.Name == "Time")
                        {
                            if (source.TimeValid)
                            {
                                propInfoGpsPositionOverride.SetValue(target, propInfoGpsPosition.GetValue(source, null), null);
                            }
                            else
                            {
                                propInfoGpsPositionOverride.SetValue(target, DateTime.MinValue, null);
                            }
                        }
                        else
                        {
                            propInfoGpsPositionOverride.SetValue(target, propInfoGpsPosition.GetValue(source, null), null);
                        }
                        break;
                    }
                }
            }
        }

        protected void gps_DeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            // Both nested states are converted with ToString, so GpsState and ServiceState hold
            // the enum or value names rather than typed values.
            gpsState = args.DeviceState.DeviceState.ToString();
            serviceState = args.DeviceState.ServiceState.ToString();
            // Only a NullReferenceException thrown from the callback is caught and written to the
            // console; any other exception from the callback propagates to whoever raised the
            // device event.
            try
            {
                if (updateDataHandler != null)
                {
                    updateDataHandler(this, null);
                }
            }
            catch (NullReferenceException)
            {
                Console.WriteLine("error reading gps readings ");
            }
        }

        protected void gps_LocationChanged(object sender, LocationChangedEventArgs args)
        {
            // The position is copied before the callback runs so that the handler reads the new
            // fix from Position.
            CopyPositionObject(_Position, args.Position);
            try
            {
                if (updateDataHandler != null)
                {
                    updateDataHandler(this, null);
                }
            }
            catch (NullReferenceException)
            {
                Console.WriteLine("error reading gps readings ");
            }
        }
    }
}
