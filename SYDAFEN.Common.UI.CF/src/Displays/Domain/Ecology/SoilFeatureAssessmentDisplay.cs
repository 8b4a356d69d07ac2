/*
 * Produces display strings for a SoilFeatureAssessment. Name adds the lookup description of the
 * assessment's MeasurementLocation after the base name. FullName puts the parent plot
 * measurement's full name, fetched through DomainProcessor, in front of that. ShortName reduces
 * the same combined text to one of two fixed labels.
 */
using System;
using System.Linq;

using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SoilFeatureAssessmentDisplay : Display<SoilFeatureAssessment>
    {
        public SoilFeatureAssessmentDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            SoilFeatureAssessment soilAssessment = (SoilFeatureAssessment)instance;
            PlotMeasurement pmParent = DomainProcessor.PlotMeasurement(soilAssessment.PlotMeasurementId);

            // Name(instance) calls the override below, so the full name has three comma-separated
            // parts: plot measurement, base name and location description.
            string fullName = string.Format("{0}, {1}",
                DisplayProvider[typeof (PlotMeasurement)].FullName(pmParent),
                Name(instance));

            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            SoilFeatureAssessment soilAssessment = (SoilFeatureAssessment)instance;

            string name = string.Format("{0}, {1}",
                base.Name(instance),
                LookupCache.Description("MeasurementLocation", soilAssessment.MeasurementLocation));


            return name;
        }

        public override string ShortName(ISelfTracking instance)
        {
            SoilFeatureAssessment soilAssessment = (SoilFeatureAssessment)instance;

            // This is built the same way as Name, so it can be tested for a keyword in the next
            // step.
            string shortName = string.Format("{0}, {1}",
                base.Name(instance),
                LookupCache.Description("MeasurementLocation", soilAssessment.MeasurementLocation));

            // The Contains check is case-sensitive and covers the base name as well as the
            // location description. "Pin" in either gives "Soil @ Pin", and any other text,
            // including an empty description, gives "Soil @ Stratum".
            shortName = "Soil @ " + (shortName.Contains("Pin") ? "Pin" : "Stratum");

            return shortName;
        }
    }
}
