/*
 * Describes a GPS source that callers open and close, with settable state strings, position
 * override and update callback.
 */
using System;


using SYDAFEN.Mobile.Utility;

namespace SYDAFEN.Mobile.UI.GPS
{
    internal interface ISelectGpsSource
    {
        /// <summary>
        /// Read-only, unlike the other string properties.
        /// </summary>
        string GpsSource { get; }
        string GpsState { set; get; }
        GpsPostionOverride Position { set; get; }
        string ServiceState { set; get; }
        EventHandler UpdateDataHandler { get; set; }
        void CloseGps();
        void OpenGps();
    }
}
