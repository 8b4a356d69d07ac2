/*
 * Serializable transfer record attaching a typed plot diagram Document to a site visit, held both
 * embedded and by DocumentGuid.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
	[Serializable]
	public class SamplePlotDiagram
	{
		public Document Document { get; set; }

		public Guid DocumentGuid { get; set; }

		public Guid SamplePlotDiagramGuid { get; set; }

		public string SamplePlotDiagramTypeCode { get; set; }

		public Guid SampleSiteVisitGuid { get; set; }
	}
}
