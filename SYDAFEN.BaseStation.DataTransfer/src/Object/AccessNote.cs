/*
 * Serializable transfer record for one access note; SampleSiteGuid links it to a SampleSite, whose
 * AccessNotes collection holds it.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class AccessNote
    {
        public Guid AccessNoteGuid { get; set; }

        public float? OdometerIncrement { get; set; }

        public float? OdometerReading { get; set; }

        public string Remarks { get; set; }

        public Guid SampleSiteGuid { get; set; }

        public int SequenceNumber { get; set; }
    }
}
