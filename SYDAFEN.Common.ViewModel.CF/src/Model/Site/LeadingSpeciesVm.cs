/*
 * Carries one tree's values for leading species work: measurements, crown and status flags, plot
 * placement and stem counts. Setting any of the five stem counts (IPC, north, south, east, west)
 * recomputes TotalStemCount through SetTotalStemCount. IsCmiSampleTreeSpecies is derived from
 * BasalAreaPercent on every read. GetProxy serves a fixed set of these properties by name. Its
 * setters write fields directly and do not go through Set.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.ViewModel.Model.Site
{
    public class LeadingSpeciesVm : IdSelfTracking
    {
        /// <summary>
        /// Backing fields for the five stem counts, kept so that each setter can refresh the total
        /// after storing its value.
        /// </summary>
        private int _eastStemCount;
        private int _ipcStemCount;
        private int _northStemCount;
        private int _southStemCount;
        private int _westStemCount;

        public Guid TreeMeasurementInstanceId { get; set; }
        public float? Age { get; set; }
        public float BasalArea { get; set; }
        /// <summary>
        /// The threshold is inclusive: a BasalAreaPercent of 20 makes this true and 19.9 makes it
        /// false. Nothing stores the result, so it follows later changes to the percent.
        /// </summary>
        public bool IsCmiSampleTreeSpecies => BasalAreaPercent >= 20;
        public float BasalAreaPercent { get; set; }
        public string CrownClass { get; set; }
        public float? Density { get; set; }
        public float? Diameter { get; set; }
        public float? Distance { get; set; }

        public int EastStemCount
        {
            get { return _eastStemCount; }
            set
            {
                // The field is stored before the total is recomputed, because SetTotalStemCount
                // reads all five counts through their getters.
                _eastStemCount = value;
                SetTotalStemCount();
            }
        }

        public string GroundCallPlotType { get; set; }
        public float? Height { get; set; }

        public int IpcStemCount
        {
            get { return _ipcStemCount; }
            set
            {
                _ipcStemCount = value;
                SetTotalStemCount();
            }
        }

        public bool IsBroken { get; set; }
        public bool IsCodominant { get; set; }
        public bool IsDominant { get; set; }
        public bool IsHighIntermediate { get; set; }
        public bool IsInPlot { get; set; }
        public bool IsLive { get; set; }
        public bool IsResidential { get; set; }
        public bool IsStanding { get; set; }
        public string LeadingCode { get; set; }

        public int NorthStemCount
        {
            get { return _northStemCount; }
            set
            {
                _northStemCount = value;
                SetTotalStemCount();
            }
        }

        public PlotMeasurementType Plot { get; set; }
        public string QuadrantLabel { get; set; }
        public int Sector { get; set; }

        public int SouthStemCount
        {
            get { return _southStemCount; }
            set
            {
                _southStemCount = value;
                SetTotalStemCount();
            }
        }

        public string Species { get; set; }
        /// <summary>
        /// This can be set directly, but the next set of any of the five counts overwrites it with
        /// the recomputed sum.
        /// </summary>
        public int TotalStemCount { get; set; }
        public string TreeNumber { get; set; }

        public int WestStemCount
        {
            get { return _westStemCount; }
            set
            {
                _westStemCount = value;
                SetTotalStemCount();
            }
        }

        private void SetTotalStemCount()
        {
            // The total is the plain sum of all five counts: IPC 2, north 1, south 0, east 3 and
            // west 4 give 10. On a new object the total stays 0 until a count is set.
            TotalStemCount = IpcStemCount + NorthStemCount + SouthStemCount + EastStemCount + WestStemCount;
        }

        // reflection doesn't find the following method and fails via type initializer if this is public
        private static object GetProxy(object obj, string name)
        {
            // Returns a property value by name, boxed as object, or null when obj is null; obj
            // must be a LeadingSpeciesVm or the cast throws.
            object returnVal = null;
            if (obj != null)
            {
                var myClass = (LeadingSpeciesVm)obj;
                // Names not listed here fall to the default branch, including Age, Density, Plot,
                // GroundCallPlotType, IsHighIntermediate, TreeMeasurementInstanceId and
                // IsCmiSampleTreeSpecies. A property added to the class needs a case here before
                // it can be served.
                switch (name)
                {
                    case "Id":
                        returnVal = myClass.Id;
                        break;
                    case "BasalArea":
                        returnVal = myClass.BasalArea;
                        break;
                    case "BasalAreaPercent":
                        returnVal = myClass.BasalAreaPercent;
                        break;
                    case "CrownClass":
                        returnVal = myClass.CrownClass;
                        break;
                    case "Diameter":
                        returnVal = myClass.Diameter;
                        break;
                    case "Distance":
                        returnVal = myClass.Distance;
                        break;
                    case "EastStemCount":
                        returnVal = myClass.EastStemCount;
                        break;
                    case "Height":
                        returnVal = myClass.Height;
                        break;
                    case "IpcStemCount":
                        returnVal = myClass.IpcStemCount;
                        break;
                    case "IsBroken":
                        returnVal = myClass.IsBroken;
                        break;
                    case "IsCodominant":
                        returnVal = myClass.IsCodominant;
                        break;
                    case "IsDominant":
                        returnVal = myClass.IsDominant;
                        break;
                    case "IsInPlot":
                        returnVal = myClass.IsInPlot;
                        break;
                    case "IsLive":
                        returnVal = myClass.IsLive;
                        break;
                    case "IsResidential":
                        returnVal = myClass.IsResidential;
                        break;
                    case "IsStanding":
                        returnVal = myClass.IsStanding;
                        break;
                    case "LeadingCode":
                        returnVal = myClass.LeadingCode;
                        break;
                    case "NorthStemCount":
                        returnVal = myClass.NorthStemCount;
                        break;
                    case "QuadrantLabel":
                        returnVal = myClass.QuadrantLabel;
                        break;
                    case "Sector":
                        returnVal = myClass.Sector;
                        break;
                    case "SouthStemCount":
                        returnVal = myClass.SouthStemCount;
                        break;
                    case "Species":
                        returnVal = myClass.Species;
                        break;
                    case "TotalStemCount":
                        returnVal = myClass.TotalStemCount;
                        break;
                    case "TreeNumber":
                        returnVal = myClass.TreeNumber;
                        break;
                    case "WestStemCount":
                        returnVal = myClass.WestStemCount;
                        break;

                    default:
                        // Unknown names are handed to ProxyData.GetProxyOutOfRange with the
                        // object; if that call returns, the method returns null.
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return returnVal;
        }
    }
}
