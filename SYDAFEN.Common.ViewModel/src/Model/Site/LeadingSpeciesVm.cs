/*
 * Holds one leading species row as plain properties, except the five stem counts, whose backing
 * fields feed TotalStemCount. Each stem count setter stores its field and then calls
 * SetTotalStemCount; unlike the tracked properties in CrewMemberResponsibilityVm, none of these
 * setters goes through Set. IsCmiSampleTreeSpecies is computed from BasalAreaPercent on each read.
 * GetProxy maps a property name string to its boxed value through a switch, and any name it lacks
 * goes to ProxyData.GetProxyOutOfRange.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// A leading species row for one tree measurement; the four compass stem counts and the IPC
    /// count are kept summed in TotalStemCount.
    /// </summary>
    public class LeadingSpeciesVm: IdSelfTracking
    {
        /// <summary>
        /// Key of the tree measurement this row belongs to; GetProxy has no case for it.
        /// </summary>
        public Guid TreeMeasurementInstanceId { get; set; }

        public float? Age { get; set; }

        public float BasalArea { get; set; }

        /// <summary>
        /// Derived from BasalAreaPercent at each read; true from 20 upward, so exactly 20 counts.
        /// </summary>
        public bool IsCmiSampleTreeSpecies => BasalAreaPercent >= 20f;

        /// <summary>
        /// No range check here; 35 makes IsCmiSampleTreeSpecies true and 19.5 makes it false.
        /// </summary>
        public float BasalAreaPercent { get; set; }

        public string CrownClass { get; set; }

        public float? Density { get; set; }

        public float? Diameter { get; set; }

        public float? Distance { get; set; }

        private int _eastStemCount;
        /// <summary>
        /// Every stem count setter recomputes the total right after storing, so the total is
        /// correct after any single assignment in any order.
        /// </summary>
        public int EastStemCount
        {
            get { return _eastStemCount; }
            set
            {
                _eastStemCount = value;
                // Runs after the store so the sum reads the new east value; with the two lines
                // swapped, the total would still hold the old east count.
                SetTotalStemCount();
            }
        }

        public string GroundCallPlotType { get; set; }

        public float? Height { get; set; }

        private int _ipcStemCount;
        /// <summary>
        /// Same store-then-recompute pattern as the four compass counts.
        /// </summary>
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

        /// <summary>
        /// Unlike the other flags, this one has no case in GetProxy.
        /// </summary>
        public bool IsHighIntermediate { get; set; }

        public bool IsInPlot { get; set; }

        public bool IsLive { get; set; }

        public bool IsResidential { get; set; }

        public bool IsStanding { get; set; }

        public string LeadingCode { get; set; }

        private int _northStemCount;
        public int NorthStemCount
        {
            get { return _northStemCount; }
            set {
                _northStemCount = value;
                SetTotalStemCount();
            }
        }

        /// <summary>
        /// Enum value that GetProxy cannot return by name.
        /// </summary>
        public PlotMeasurementType Plot { get; set; }

        public string QuadrantLabel { get; set; }

        public int Sector { get; set; }

        private int _southStemCount;
        public int SouthStemCount
        {
            get { return _southStemCount; }
            set {
                _southStemCount = value;
                SetTotalStemCount();
            }
        }

        public string Species { get; set; }

        /// <summary>
        /// Public setter: a value set here is replaced by the next change to any stem count.
        /// </summary>
        public int TotalStemCount { get; set; }

        public string TreeNumber { get; set; }
        
        private int _westStemCount;
        public int WestStemCount
        {
            get { return _westStemCount; }
            set {
                _westStemCount = value;
                SetTotalStemCount();
            }
        }

        /// <summary>
        /// Reads a property by name without reflection; Age, Density, GroundCallPlotType,
        /// IsHighIntermediate, Plot, TreeMeasurementInstanceId and IsCmiSampleTreeSpecies have no
        /// case and go to the out-of-range handler. A null object returns null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            // Stays null for a null object and for the default case, which never assigns it.
            object proxy = null;
            if (obj != null)
            {
                // The cast throws if the object is not a LeadingSpeciesVm.
                var viewModel = (LeadingSpeciesVm)obj;
                // Matching is exact and case-sensitive, so "eastStemCount" falls to the default
                // branch.
                switch (name)
                {
                    // nameof yields just "Id", so this case matches the inherited Id property.
                    case nameof(viewModel.Id):
                        proxy = viewModel.Id;
                        break;
                    case nameof(viewModel.BasalArea):
                        proxy = viewModel.BasalArea;
                        break;
                    case nameof(viewModel.BasalAreaPercent):
                        proxy = viewModel.BasalAreaPercent;
                        break;
                    case nameof(viewModel.CrownClass):
                        proxy = viewModel.CrownClass;
                        break;
                    // A Diameter without a value boxes to a null reference, so the caller gets
                    // null here as well as for a missing object.
                    case nameof(viewModel.Diameter):
                        proxy = viewModel.Diameter;
                        break;
                    case nameof(viewModel.Distance):
                        proxy = viewModel.Distance;
                        break;
                    case nameof(viewModel.EastStemCount):
                        // Value-type counts come back boxed as int.
                        proxy = viewModel.EastStemCount;
                        break;
                    case nameof(viewModel.Height):
                        proxy = viewModel.Height;
                        break;
                    case nameof(viewModel.IpcStemCount):
                        proxy = viewModel.IpcStemCount;
                        break;
                    case nameof(viewModel.IsBroken):
                        proxy = viewModel.IsBroken;
                        break;
                    case nameof(viewModel.IsCodominant):
                        proxy = viewModel.IsCodominant;
                        break;
                    case nameof(viewModel.IsDominant):
                        proxy = viewModel.IsDominant;
                        break;
                    case nameof(viewModel.IsInPlot):
                        proxy = viewModel.IsInPlot;
                        break;
                    case nameof(viewModel.IsLive):
                        proxy = viewModel.IsLive;
                        break;
                    case nameof(viewModel.IsResidential):
                        proxy = viewModel.IsResidential;
                        break;
                    case nameof(viewModel.IsStanding):
                        proxy = viewModel.IsStanding;
                        break;
                    case nameof(viewModel.LeadingCode):
                        proxy = viewModel.LeadingCode;
                        break;
                    case nameof(viewModel.NorthStemCount):
                        proxy = viewModel.NorthStemCount;
                        break;
                    case nameof(viewModel.QuadrantLabel):
                        proxy = viewModel.QuadrantLabel;
                        break;
                    case nameof(viewModel.Sector):
                        proxy = viewModel.Sector;
                        break;
                    case nameof(viewModel.SouthStemCount):
                        proxy = viewModel.SouthStemCount;
                        break;
                    case nameof(viewModel.Species):
                        proxy = viewModel.Species;
                        break;
                    // Returns the stored total, which may be a value set directly rather than the
                    // computed sum.
                    case nameof(viewModel.TotalStemCount):
                        proxy = viewModel.TotalStemCount;
                        break;
                    case nameof(viewModel.TreeNumber):
                        proxy = viewModel.TreeNumber;
                        break;
                    case nameof(viewModel.WestStemCount):
                        proxy = viewModel.WestStemCount;
                        break;
                    default:
                        // Any value the handler returns is discarded, so unless it throws, an
                        // unknown name yields null.
                        ProxyData.GetProxyOutOfRange(name, viewModel);
                        break;
                }
            }
            // The result is an object that the caller must unbox to the property's own type.
            return proxy;
        }

        /// <summary>
        /// Plain int sum with no range check, e.g. IPC 2, north 3, south 0, east 1, west 4 gives
        /// 10; negative counts lower the total.
        /// </summary>
        private void SetTotalStemCount() => TotalStemCount = IpcStemCount + NorthStemCount + SouthStemCount + EastStemCount + WestStemCount;
    }
}
