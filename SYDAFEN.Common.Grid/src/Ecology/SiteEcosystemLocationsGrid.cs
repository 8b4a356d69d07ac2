/*
 * Edits the site ecosystem locations of a plot measurement against a list of land cover
 * classifications. The Enter key opens a dialog on a copy of the current row. After OK, soil
 * moisture, soil nutrient and the matched classification id go to the matching domain location,
 * and all edited fields go back to the row. Leaving a row resolves its five levels L1–L5 to a
 * classification id. If none matches, each entered level missing from its lookup list is reported
 * and the current cell is moved back to that row. LandCoverClassifications and PlotMeasurement
 * must be set first.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.ViewModel.Model.Ecology;

using SYDAFEN.Common.Utility.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Dialogs.Domain;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SiteEcosystemLocationsGrid : SelfTrackingGridView<IdSelfTrackingCollection<SiteEcoSystemLocationVm>, SiteEcoSystemLocationVm>
    {
        public List<LandCoverClassification> LandCoverClassifications { get; set; }
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// Returns null when no classification matches; both callers handle that case.
        /// </summary>
        private LandCoverClassification GetLandCoverClassification(SiteEcoSystemLocationVm vm)
        {
            // All five levels must match; L4 uses == while the others use object.Equals, so a null
            // L1, L2, L3 or L5 on a classification is compared without throwing.
            return LandCoverClassifications.FirstOrDefault(lcc => object.Equals(lcc.LandBaseType, vm.L1) && object.Equals(lcc.LandCoverType, vm.L2) && object.Equals(lcc.LandscapePosition, vm.L3) && lcc.LandCoverComponent == vm.L4 && object.Equals(lcc.NonVegetatedCategory, vm.L5));
        }

        /// <summary>
        /// Static, so it is shared by every instance of this grid. While one dialog is open, a
        /// repeated Enter returns true without opening another.
        /// </summary>
        private static bool _inOnEnter;

        public override bool OnEnterKey()
        {
            if (!_inOnEnter)
            {
                try
                {
                    _inOnEnter = true;
                    var currentRow = CurrentCell.RowIndex;
                    var clickedSiteEcoSystemLocation = Rows[currentRow].DataBoundItem as SiteEcoSystemLocationVm;
                    // The dialog works on a clone; the row is only written from it after OK.
                    var vm = Reflector.ShallowClone(clickedSiteEcoSystemLocation);
                    var form = Injector.Resolve<SiteEcosystemLocationDlg>(Injector.IsParameter(vm, "siteEcosystemLocationVm"),
                        Injector.IsParameter(LandCoverClassifications, "landCoverClassifications"));
                    if (form.ShowDialog() == DialogResult.OK && clickedSiteEcoSystemLocation != null)
                    {
                        // First throws if the plot measurement holds no location with the row's
                        // Id.
                        var siteEcoSystemLocation = PlotMeasurement.SiteEcosystemDescription.SiteEcosystemLocations.First(s => s.Id == clickedSiteEcoSystemLocation.Id);
                        siteEcoSystemLocation.SoilMoistureRegime = vm.SMR;
                        siteEcoSystemLocation.SoilNutrientRegime = vm.SNR;

                        var landCoverClassification = GetLandCoverClassification(vm);
                        // With no matching classification, the domain location gets Guid.Empty.
                        siteEcoSystemLocation.LandCoverClassificationId = landCoverClassification != null ? landCoverClassification.Id : Guid.Empty;

                        // Location and SiteSeriesPercentage are written only to the row here; the
                        // domain location was given only SMR, SNR and the classification id above.
                        clickedSiteEcoSystemLocation.Location = vm.Location;
                        clickedSiteEcoSystemLocation.SMR = vm.SMR;
                        clickedSiteEcoSystemLocation.SNR = vm.SNR;
                        clickedSiteEcoSystemLocation.L1 = vm.L1;
                        clickedSiteEcoSystemLocation.L2 = vm.L2;
                        clickedSiteEcoSystemLocation.L3 = vm.L3;
                        clickedSiteEcoSystemLocation.L4 = vm.L4;
                        clickedSiteEcoSystemLocation.L5 = vm.L5;
                        clickedSiteEcoSystemLocation.SiteSeriesPercentage = vm.SiteSeriesPercentage;
                    }
                }
                finally
                {
                    _inOnEnter = false;
                }
            }

            // Returns true whether or not a dialog was shown or accepted.
            return true;
        }

        protected override void OnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
            base.OnRowLeave(sender, e);
            // Rows not bound to a SiteEcoSystemLocationVm, such as the new-row placeholder, are skipped.
            var vm = Rows[e.RowIndex].DataBoundItem as SiteEcoSystemLocationVm;
            if (vm == null)
            {
                return;
            }
            // On a match the row's classification id is set; with no match it keeps whatever id it
            // had.
            var landCoverClassification = GetLandCoverClassification(vm);

            if (landCoverClassification != null)
            {
                vm.LandCoverClassificationId = landCoverClassification.Id;
            }
            else
            {
                // Only when no classification matches are the levels checked one by one; each
                // entered level that is not in its lookup list is reported, while blank levels are
                // never flagged.
                var invalidProps = new List<string>();
                // For example, an L2 that is not among the "LandCoverType" values adds "L2".
                if (!string.IsNullOrEmpty(vm.L1) && LookupCache.Values("LandBaseType").All(val => val != vm.L1))
                {
                    invalidProps.Add("L1");
                }
                if (!string.IsNullOrEmpty(vm.L2) && LookupCache.Values("LandCoverType").All(val => val != vm.L2))
                {
                    invalidProps.Add("L2");
                }
                if (!string.IsNullOrEmpty(vm.L3) && LookupCache.Values("LandscapePosition").All(val => val != vm.L3))
                {
                    invalidProps.Add("L3");
                }
                if (!string.IsNullOrEmpty(vm.L4) && LookupCache.Values("LandCoverComponent").All(val => val != vm.L4))
                {
                    invalidProps.Add("L4");
                }
                if (!string.IsNullOrEmpty(vm.L5) && LookupCache.Values("NonVegetatedCategory").All(val => val != vm.L5))
                {
                    invalidProps.Add("L5");
                }

                if (invalidProps.Any())
                {
                    try
                    {
                        // Row numbers are shown 1-based: invalid L1 and L4 on row index 2 read
                        // "L1, L4 on row 3 have invalid values and must be corrected."
                        UI.Textboxes.Msg.Error($"{string.Join(", ", invalidProps.ToArray())} on row {e.RowIndex + 1} have invalid values and must be corrected.");
                        // Any exception from showing the message or moving the current cell is
                        // discarded.
                        CurrentCell = this[e.ColumnIndex, e.RowIndex];
                    }
                    catch
                    {

                    }
                }
            }
        }
    }
}
