/*
 * Implements ISelectGpsSource with every state string fixed at "Disabled" and with opening and
 * closing doing nothing. The class still keeps a position object and an update handler. Its two
 * protected gps_ handlers copy an incoming position into that object by reflection and then notify
 * the handler. The class does not subscribe those handlers itself.
 */
using Microsoft.WindowsMobile.Samples.Location;
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace SYDAFEN.Mobile.UI.GPS
{
    /// <summary>
    /// GPS source used when GPS is disabled; it reports "Disabled" and does nothing on open and close.
    /// </summary>
    public class GpsDisabledSource : ISelectGpsSource
    {
        /// <summary>
        /// Created in the constructor so Position is not null until a caller replaces it.
        /// </summary>
        private GpsPostionOverride _Position;

        /// <summary>
        /// The UpdateDataHandler property reads and writes this same field.
        /// </summary>
        public System.EventHandler updateDataHandler;

        public GpsDisabledSource() 
        {
            _Position = new GpsPostionOverride();
        }
        #region ISelectGpsSource members

        public void CloseGps()
        {
        }

        /// <summary>
        /// The setters discard their values, so these strings always read "Disabled".
        /// </summary>
        public string GpsSource
        {
            get 
            {
                return "Disabled";
            }
            private set
            { }
        }

        public string GpsState
        {
            get
            {
                return "Disabled";
            }
            set
            { 
            }
        }

        public void OpenGps()
        {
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
                return "Disabled";
            }
            set
            {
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
        #endregion

        /// <summary>
        /// Copies each public property of source to the property of the same name on target; properties
        /// with no match are skipped.
        /// </summary>
        public void CopyPositionObject(GpsPostionOverride target,GpsPosition source)
        {
            // Properties are matched by name only, and break stops at the first match. A matched
            // pair must have assignable types, or SetValue throws.
            foreach (PropertyInfo fromProperty in source.GetType().GetProperties())
            {
                   foreach(PropertyInfo toProperty in target.GetType().GetProperties())
                   {
                       if (fromProperty.Name == toProperty.Name)
                       {
                           toProperty.SetValue(target, fromProperty.GetValue(source, null), null);
                           break;
                       }
                    
                   }
            }
        
        }

        protected void gps_DeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            try
            {
                // With no handler assigned, invoking the null delegate throws
                // NullReferenceException, which is caught and written to the console. A
                // NullReferenceException thrown inside the handler is swallowed the same way.
                updateDataHandler(this, null);
            }
            catch (NullReferenceException)
            {
                Console.WriteLine("error reading gps readings ");
            }
        }

        protected void gps_LocationChanged(object sender, LocationChangedEventArgs args)
        {
         
            // The position is copied before notifying, so the handler reads the new values.
            CopyPositionObject(_Position, args.Position);
           
            try
            {
                updateDataHandler(this, null);
            }
            catch (NullReferenceException)
            {
                Console.WriteLine("error reading gps readings ");
            }
        }

     
    }

   
   
}
