/*
 * Serializable record tying a GPS file to a Document, held both embedded and by DocumentGuid.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class GpsFile
    {
        public Document Document { get; set; }

        public Guid DocumentGuid { get; set; }

        public Guid GpsFileGuid { get; set; }
    }
}
