/*
 * Serializable transfer record describing one stored document by name, title, file name, content
 * type, URI and comment; GpsFile and SamplePlotDiagram embed it.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class Document
    {
        public string CommentText { get; set; }

        public string ContentType { get; set; }

        public Guid DocumentGuid { get; set; }

        public string DocumentName { get; set; }

        public string DocumentTitle { get; set; }

        public string DocumentUri { get; set; }

        public string FileName { get; set; }
    }
}
