/*
 * Holds one report selection: the database path and program, a project, and one sample site with
 * per-event sequences of purposes, measurement numbers, visit date ranges and site-visit maps.
 * GetProxy resolves a string key to one of these values, and several keys differ from the property
 * they read. ProjectSampleNames builds a display label from the project name, the site identifier
 * and the last event purpose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ViewModel.Model.Report
{
    public class ReportSelectVm : ProxyData
    {
        #region ProxyData properties
        /// <summary>
        /// Returns null when obj is null. Otherwise it casts obj to ReportSelectVm, so an argument
        /// of any other type throws InvalidCastException, and then switches on the key. Results are
        /// boxed, so Guid and int values come back as object, and an unset SampleEndDate comes back
        /// as null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object rValue = null;

            if (obj != null)
            {
                var reportSelect = (ReportSelectVm)obj;

                switch (name)
                {
                    case nameof(DatabasePath):
                        rValue = reportSelect.DatabasePath;
                        break;
                    case nameof(Program):
                        rValue = reportSelect.Program;
                        break;
                    // The key "Project" returns ProjectName, not ProjectId; the id has its own
                    // "ProjectId" key.
                    case "Project":
                        rValue = reportSelect.ProjectName;
                        break;
                    case nameof(ProjectId):
                        rValue = reportSelect.ProjectId;
                        break;
                    // "SampleNumber" returns the Guid SampleSiteId, while "Sample" below returns
                    // the integer SiteIdentifier.
                    case "SampleNumber":
                        rValue = reportSelect.SampleSiteId;
                        break;
                    case "Sample":
                        rValue = reportSelect.SiteIdentifier ;
                        break;
                    case nameof(SampleVisitDates):
                        rValue = reportSelect.SampleVisitDates;
                        break;
                    case nameof(SampleEndDate):
                        rValue = reportSelect.SampleEndDate;
                        break;
                    case nameof(SampleEventPurposes):
                        rValue = reportSelect.SampleEventPurposes;
                        break;
                    case nameof(SampleMeasurementNumbers):
                        rValue = reportSelect.SampleMeasurementNumbers;
                        break;
                    // Reading this key runs the ProjectSampleNames getter, so it carries the same
                    // requirement on SampleEventPurposes.
                    case nameof(ProjectSampleNames):
                        rValue = reportSelect.ProjectSampleNames;
                        break;
                    case nameof(SiteVisitIdMap):
                        rValue = reportSelect.SiteVisitIdMap;
                        break;
                    // The key "PspSitePurpose" is served from PspSampleType.
                    case "PspSitePurpose":
                        rValue = reportSelect.PspSampleType ;
                        break;
                    case nameof(PspComp):
                        rValue = reportSelect.PspComp ;
                        break;
                    case nameof(PspCompLet):
                        rValue = reportSelect.PspCompLet ;
                        break;
                    case nameof(PspMeasurementNo):
                        rValue = reportSelect.PspMeasurementNo ;
                        break;
                    case nameof(PspSampleNumber):
                        rValue = reportSelect.PspSampleNumber ;
                        break;
                    // Unknown keys are passed, with the instance, to ProxyData.GetProxyOutOfRange;
                    // if that call returns, the method returns null.
                    default:
                        ProxyData.GetProxyOutOfRange(name, reportSelect);
                        break;
                }
            }

            return rValue;
        }
        #endregion

        public string DatabasePath { get; set; }
        public string Program { get; set; }
        public Guid ProjectId { get; set; }
        public string ProjectName { get; set; }

        #region Added for IPC - ChildProject Combo

        /// <summary>
        /// Computed on every read. Last() throws when SampleEventPurposes is null or empty, so it
        /// must hold at least one purpose first. Example: ProjectName "North", SiteIdentifier 12
        /// and purposes ["A", "B"] give "North (12) B".
        /// </summary>
        public string ProjectSampleNames => $"{ProjectName} ({ SiteIdentifier}) {SampleEventPurposes.Last()}";

        public string PspComp { get; set; }
        public string PspCompLet { get; set; }

        public string PspMeasurementNo { get; set; }

        public string PspSampleNumber { get; set; }

        // PSP Site Properties
        public string PspSampleType { get; set; }
        public DateTime? SampleEndDate { get; set; }

        // Contains all sampling event's Purposes for this particular sample
        public IEnumerable<string> SampleEventPurposes { get; set; }

        // Contains all sampling event's MeasurementNumer's for this particular sample
        public IEnumerable<int> SampleMeasurementNumbers { get; set; }

        public Guid SampleSiteId { get; set; }

        // Contains all samples's Purposes for this particular sample
        public IEnumerable<string> SampleSitePurposes { get; set; }

        // Holds the dates for this particular sample
        public IEnumerable<DateRangeClass> SampleVisitDates { get; set; }

        /// <summary>
        /// Integer site number shown in the ProjectSampleNames label; separate from the Guid
        /// SampleSiteId.
        /// </summary>
        public int SiteIdentifier { get; set; }
        public IEnumerable<SiteVisitMap> SiteVisitIdMap { get; set; }

        #endregion
    }
}
