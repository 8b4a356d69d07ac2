/*
 * Lets the user edit a plot's site ecosystem locations and keeps them in line with the land cover
 * classification list. Pressing Enter opens a dialog on a copy of the current row. Only on OK are
 * the results written back, both to the row's view model and to the matching location under
 * PlotMeasurement. Leaving a row resolves the five level codes L1 to L5 to a classification Id. If
 * no classification matches, any level not found in its lookup list is reported and the cell is
 * selected again. Both LandCoverClassifications and PlotMeasurement must be set before the user
 * edits.
 */
using SYDAFEN.Mobile.Grid.Core;
using System.Collections.Generic;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using System;
using System.Windows.Forms;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Common.Utility.Reflection;
using System.Linq;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Dialogs.Domain;
using SYDAFEN.Common.Utility.DependencyInjection;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SiteEcosystemLocationsGrid : SelfTrackingGridView<IdSelfTrackingCollection<SiteEcoSystemLocationVm>, SiteEcoSystemLocationVm>
    {
        /// <summary>
        /// Static, so it is shared by every instance; it blocks a second dialog from opening while
        /// one is already shown, and the finally block clears it even if the dialog throws.
        /// </summary>
        private static bool _inOnEnter;

        /// <summary>
        /// The list that the five level codes are matched against; it is also passed to the edit
        /// dialog.
        /// </summary>
        public List<LandCoverClassification> LandCoverClassifications { get; set; }

        /// <summary>
        /// Holds the domain locations that OnEnterKey updates by Id; the grid rows themselves are
        /// view models.
        /// </summary>
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// All five levels must match; L4 uses == while the rest use object.Equals, so a null L1, L2, L3
        /// or L5 on a classification is compared without throwing.
        /// </summary>
        private LandCoverClassification GetLandCoverClassification(SiteEcoSystemLocationVm vm)
        {
            // Returns null when no entry matches, and callers treat that as "no classification".
            LandCoverClassification landCoverClassification = LandCoverClassifications.FirstOrDefault(lcc =>
                                        object.Equals(lcc.LandBaseType, vm.L1)
                                        && object.Equals(lcc.LandCoverType, vm.L2)
                                        && object.Equals(lcc.LandscapePosition, vm.L3)
                                        && lcc.LandCoverComponent == vm.L4
                                        && object.Equals(lcc.NonVegetatedCategory, vm.L5)
                                            );
            return landCoverClassification;
        }

        public override bool OnEnterKey()
        {
            if (!_inOnEnter)
            {
                try
                {
                    _inOnEnter = true;
                    var rowIndex = CurrentCell.RowIndex;
                    var clickedSiteEcoSystemLocation = Rows[rowIndex].DataBoundItem as SiteEcoSystemLocationVm;

                    // The dialog edits a shallow clone, so pressing Cancel leaves the row's view
                    // model untouched.
                    var vm = Reflector.ShallowClone(clickedSiteEcoSystemLocation);
                    var dlg = Injector.Resolve<SiteEcosystemLocationDlg>(
                                        Injector.IsParameter(vm, "siteEcosystemLocationVm"),
                                        Injector.IsParameter(LandCoverClassifications, "landCoverClassifications")
                                        );
                    if (dlg.ShowDialog() == DialogResult.OK && clickedSiteEcoSystemLocation != null)
                    {
                        // The row's Id must be present in the plot's location list, because First
                        // throws if there is no match.
                        var siteEcosystemLocation = PlotMeasurement.SiteEcosystemDescription.SiteEcosystemLocations.First(s => s.Id == clickedSiteEcoSystemLocation.Id);
                        siteEcosystemLocation.SoilMoistureRegime = vm.SMR;
                        siteEcosystemLocation.SoilNutrientRegime = vm.SNR;

                        var landCoverClassification = GetLandCoverClassification(vm);
                        // When the edited levels match no classification, Guid.Empty is stored
                        // rather than the old Id.
                        siteEcosystemLocation.LandCoverClassificationId = landCoverClassification != null ? landCoverClassification.Id : Guid.Empty;

                        // Location and SiteSeriesPercentage are copied only to the row view model;
                        // the domain object above gets only SMR, SNR and the classification Id.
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
            // Returns true whether or not the dialog was shown or accepted.
            return true;
        }

        protected override void OnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
            base.OnRowLeave(sender, e);
            // The cast throws if the row being left has no SiteEcoSystemLocationVm bound to it.
            var vm = (SiteEcoSystemLocationVm)Rows[e.RowIndex].DataBoundItem;
            var landCoverClassification = GetLandCoverClassification(vm);
            if (landCoverClassification != null)
            {
                vm.LandCoverClassificationId = landCoverClassification.Id;
            }
            else
            {
                // Reached only when no classification matches. Each non-null level is checked
                // against its own lookup list, and only levels absent from that list are reported.
                // If every level is valid but the combination matches nothing, no message appears
                // and LandCoverClassificationId keeps its previous value.
                var badColumns = new List<string>();
                if(vm.L1 != null)
                {
                    if (LookupCache.Values("LandBaseType").All(val => val != vm.L1))
                    {
                        badColumns.Add("L1");
                    }
                }

                if (vm.L2 != null)
                {
                    if (LookupCache.Values("LandCoverType").All(val => val != vm.L2))
                    {
                        badColumns.Add("L2");
                    }
                }

                if (vm.L3 != null)  
                {
                    if (LookupCache.Values("LandscapePosition").All(val => val != vm.L3))
                    {
                        badColumns.Add("L3");
                    }
                }

                if (vm.L4 != null)
                {
                    if (LookupCache.Values("LandCoverComponent").All(val => val != vm.L4))
                    {
                        badColumns.Add("L4");
                    }
                }

                if (vm.L5 != null)
                {
                    if (LookupCache.Values("NonVegetatedCategory").All(val => val != vm.L5))
                    {
                        badColumns.Add("L5");
                    }
                }
            // Example: if L2 and L4 fail on row index 2, the message reads "L2, L4 on row 3 have
            // invalid values and must be corrected.", because the row number shown is 1-based.
            if (badColumns.Any())
                {
                    try
                    {
                        UI.Textboxes.Msg.Error(string.Format("{0} on row {1} have invalid values and must be corrected.", string.Join(", ", badColumns.ToArray()), e.RowIndex + 1));
                        // Moves focus back to the cell being left. Any exception from the message
                        // box or from this selection is swallowed, so leaving the row is never
                        // aborted.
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
