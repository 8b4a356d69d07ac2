/*
 * Runs a full validation pass over tree plot measurements and plot clusters for site visit one,
 * reporting progress in a form and then saving the results. When the domain processor pages its
 * tree list, one plot measurement receives each page in turn. The pager moves one page per fetch,
 * so pages run from the one after the current page to the last, then from page 1 up to the one
 * before the current page, and the current page is reloaded at the end. Without paging, stored
 * tree plot measurements are flagged and validated plot by plot. Event publishing on the
 * validation manager stays paused from the start of the pass until just before results are saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI.Dialogs.Progress;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Validation.View.Home
{
	public class PlotClusterAndTreeDetailsValidator
	{
		private readonly IGlobal _global;
		private readonly IDataGlobal _dataGlobal;
		private readonly IValidator _validator;
		private readonly IDomainProcessor _domainProcessor;

		/// <summary>
		/// Stays null until TreePlot is first read, then holds that cached plot measurement.
		/// </summary>
		private PlotMeasurement _plotMeasurement;

		public PlotClusterAndTreeDetailsValidator(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor dp, IValidator validator)
		{
		    _global = global;
            _dataGlobal = dataGlobal;
            _validator = validator;
		    _domainProcessor = dp;
		}

		public void ValidateAll()
		{
			using (var validationProgressForm = Injector.Resolve<ValidationProgressForm>())
			{
				//To avoid timeout. This can be used to temorarely suppress background tasks such the validator
				var validationManager = Injector.Resolve<ValidationManager>();
			    
			    // Set back to false only after the plot cluster step, so all tree and cluster
			    // validation runs with publishing paused.
			    validationManager.PausePublishEvents = true;
				
                validationProgressForm.Show();
                validationProgressForm.SetMessage("Finding in-memory modified trees...");

                // The estimate uses the total tree count across every page, not just the page in
                // memory.
                validationProgressForm.SetEta(_domainProcessor.TotalTreeCount);


                if (_domainProcessor.TreeListIsPaged)
                {
                    // The cast assumes a processor reporting TreeListIsPaged also implements
                    // ITreeListPagerProcessor; otherwise it throws InvalidCastException.
                    var curPageNum = ((ITreeListPagerProcessor)_domainProcessor).CurrentTreeListPageNumber;

                    Log.Debug( string.Format("Starting paged validation.  start page = {0}.", curPageNum) );

                    // The forward pass starts after the page already in memory; for example, with
                    // current page 3 of 5, pages 4 and 5 come next.
                    var remainingPageNum = curPageNum + 1;

                    // This same plot measurement object receives every page loaded below, despite
                    // its name.
                    var firstPageAlreadyLoaded = _global.PlotMeasurement(PlotMeasurementType.TsTreeDetails, SiteVisitSequence.One);

                    // If no trees are in memory, page 1 is fetched here and the loop continues
                    // from page 2, following the pager.
                    if (firstPageAlreadyLoaded.TreeDetailVms == null || firstPageAlreadyLoaded.TreeDetailVms.Count() == 0)
                    {
                        // Forced, and page 1 is fetched with FetchFirstTreePage.
                        LoadPagedTreesForValidation(validationProgressForm, firstPageAlreadyLoaded, 1, true);
                        remainingPageNum = 2; //we loaded the first page already; lets get the next
                    }

                    firstPageAlreadyLoaded.MustValidate = true;
                    ValidatePagedTrees(validationProgressForm, firstPageAlreadyLoaded, true); //always validate first page

                    // TreePlot caches the result of the same PlotMeasurement lookup as above and
                    // clears its flag once the first page is validated.
                    TreePlot.MustValidate = false;

                    //*************************************
                    // Load subsequent pages if needed
                    //*************************************
                    for (; remainingPageNum <= ((ITreeListPagerProcessor)_domainProcessor).TreeListPageCount; remainingPageNum++)
                    {
                        // A page with no trees for the current visit returns false and is not
                        // validated.
                        if (LoadPagedTreesForValidation(validationProgressForm, firstPageAlreadyLoaded, remainingPageNum, false))
                        {
                            ValidatePagedTrees(validationProgressForm, firstPageAlreadyLoaded, true);
                        }
                    }

                    //*************************************
                    // Load previous pages if needed
                    //*************************************
                    if (curPageNum > 1) //we're not on the first page
                    {
                        // Page 1 always loads because it is the first page, and FetchFirstTreePage
                        // puts the pager at the start so the loop's FetchNextTreePage calls yield
                        // pages 2, 3 and so on.
                        remainingPageNum = 1;

                        LoadPagedTreesForValidation(validationProgressForm, firstPageAlreadyLoaded, remainingPageNum, false);
                        ValidatePagedTrees(validationProgressForm, firstPageAlreadyLoaded, true);
                        remainingPageNum++;

                        // With current page 4 this covers pages 2 and 3; with current page 2 it
                        // runs no iterations.
                        for (; remainingPageNum < curPageNum; remainingPageNum++)
                        {
                            // These loads use FetchNextTreePage and rely on the pager moving
                            // forward one page per call. A skipped empty page still advances the
                            // pager.
                            if (LoadPagedTreesForValidation(validationProgressForm, firstPageAlreadyLoaded, remainingPageNum, false))
                            {
                                ValidatePagedTrees(validationProgressForm, firstPageAlreadyLoaded, true); //only validate these pages if we actually loaded the page from persistence
                            }
                        }
                    }

                    // Forced so the user's page is back in memory and in _global.TreeDetails; it
                    // is not validated again. For current page 1 this uses FetchFirstTreePage,
                    // otherwise FetchNextTreePage right after the page before it.
                    LoadPagedTreesForValidation(validationProgressForm, firstPageAlreadyLoaded, curPageNum, true); //always reload the current page

                    
                }
                else
                {
                    ValidateAllPlots(validationProgressForm);
                }
                validationProgressForm.SetMessage("Validating Plot Cluster...");
                // Flattens every cluster list for visit one and flags and validates each cluster,
                // paged or not.
                _global.GetTreePlotClusters(SiteVisitSequence.One).SelectMany(kvp => kvp.Value).ToList().ForEach(pc =>
                {
                    pc.MustValidate = true;
                    _validator.Validate(pc);
                });

                //***************
                //Save results
                //***************
                validationManager.PausePublishEvents = false;

                validationProgressForm.SetMessage("Saving validation results...");

                // Runs after publishing is resumed.
                _global.SaveValidationResults();
			}
		}

        /// <summary>
        /// Returns whether a page was loaded. Page 1 and forced loads always load. Any other page
        /// is loaded only if it holds trees for the current visit.
        /// </summary>
        bool LoadPagedTreesForValidation(ValidationProgressForm validationProgressForm, PlotMeasurement treePlot, int page, bool force)
        {
            int newCurrentPage = page;
            // Counts only trees belonging to the current visit on that page, so a page holding
            // only other visits' trees counts as zero.
            int newCurrentPageTreeCount = ((ITreeListPagerProcessor)_domainProcessor).CurrentVisitTreeCountForPage(newCurrentPage);

            bool firstPage = page == 1;

            // For example, page 3 with zero current-visit trees and force false is skipped, while
            // page 1 with zero trees still loads.
            bool doIt = force || (firstPage || newCurrentPageTreeCount > 0);

            if (doIt)
            {

                Log.Debug(string.Format("Loading page {0}.", page));
                // Both branches of the conditional yield the page argument.
                validationProgressForm.SetMessage(string.Format("Loading trees on page {0}/{1}...", firstPage ? 1 : newCurrentPage, ((ITreeListPagerProcessor)_domainProcessor).TreeListPageCount));
                
                var eventStartTime = DateTime.Now;

                // Which page arrives depends on the pager's position, not on the page argument,
                // except that page 1 always uses FetchFirstTreePage.
                treePlot.SetUntrackedTreeDetailVms(firstPage ? _domainProcessor.FetchFirstTreePage() : _domainProcessor.FetchNextTreePage());
                // Publishes the newly loaded trees as the global tree details.
                _global.TreeDetails = treePlot.TreeDetailVms;


                ValidationLog("LOAD_PAGE", Validator.Timespan(eventStartTime), string.Format("loaded Page {0}", page));


            }
            else
            {
                Log.Debug(string.Format("Skipped Loading page {0} due to no trees.", page));
                _domainProcessor.FetchNextTreePage(); // keeps the pager in step with the page number
                ValidationLog(string.Format("Skipped Loading page {0} due to no trees.", page));
            }

            return doIt;

        }
        /// <summary>
        /// Loaded on first use and reused afterwards; it is not refreshed when pages change.
        /// </summary>
        PlotMeasurement TreePlot
		{
            get { return _plotMeasurement ?? (_plotMeasurement = _global.PlotMeasurement(PlotMeasurementType.TsTreeDetails, SiteVisitSequence.One)); }
		}

        void ValidationLog(string bvrid, double duration, string msg)
        {
            // Writes a comma-separated line such as LOAD_PAGE, then the duration, then the
            // message, for example LOAD_PAGE,<duration>,loaded Page 3.
            var elapsed = string.Format("{0},{1},{2}", bvrid, duration, msg);
            Validator.ValidationLog(elapsed);
        }

        void ValidationLog(string msg)
        {
            // Uses na as the id and 0 as the duration for plain messages.
            var elapsed = string.Format("na,0,{0}", msg);
            Validator.ValidationLog(elapsed);
        }

        void ValidatePagedTrees(ValidationProgressForm validationProgressForm, PlotMeasurement tpm, bool validateAllTrees)
        {
            // The page number comes from the pager's current position, not from the page last
            // requested.
            string msg = string.Format("Validating trees on page {0}/{1}...", ((ITreeListPagerProcessor)_domainProcessor).CurrentTreeListPageNumber, ((ITreeListPagerProcessor)_domainProcessor).TreeListPageCount);

            ValidationLog(msg);
            validationProgressForm.SetMessage(msg);
 
            var eventStartTime1 = DateTime.Now;

            if (validateAllTrees)
            {
                tpm.TreeDetailVms.MustValidate = true;
                // Only trees of the current site visit that are not placeholders are flagged;
                // trees of other visits keep their existing flag.
                var tds = tpm.TreeDetailVms.Where(td => td.SiteVisitId == _dataGlobal.SiteVisitId && !td.IsPlaceHolder);
                tds.ForEach(td =>
                {
                    td.MustValidate = true;

                    // Each child collection and its items are flagged only when the collection is
                    // non-empty.
                    if (td.LogAssessments.Any()) { td.LogAssessments.MustValidate = td.MustValidate; td.LogAssessments.ForEach(la => la.MustValidate = td.MustValidate); }
                    if (td.TreeDamages.Any()) { td.TreeDamages.MustValidate = td.MustValidate; td.TreeDamages.ForEach(la => la.MustValidate = td.MustValidate); }
                    if (td.TreeLossIndicators.Any()) { td.TreeLossIndicators.MustValidate = td.MustValidate; td.TreeLossIndicators.ForEach(la => la.MustValidate = td.MustValidate); }


                });
                ValidationLog("DIRTY_ALL", Validator.Timespan(eventStartTime1), string.Format("Set up validateAllTrees"));


            }
            eventStartTime1 = DateTime.Now;

            // The whole plot measurement is validated whether or not the trees were flagged above.
            _validator.Validate(tpm);
            ValidationLog("VALIDATE_ALL", Validator.Timespan(eventStartTime1), string.Format("Validation DONE."));


        }

		void ValidateAllPlots(ValidationProgressForm validationProgressForm)
		{
			// Selects the visit-one plot measurements under every key that is a tree plot
			// measurement type.
			var validatedPlots = _global.PlotMeasurements.Where(pms=> pms.Key.IsTreePlotMeasurement()).SelectMany(pms=> pms.Value[SiteVisitSequence.One]).ToList();

            validatedPlots.ForEach(pm => DirtyAndValidateAllTreesInPlot(pm));

			validationProgressForm.SetMessage("Finding stored modified trees...");

			IList<PlotMeasurement> treePlotsInFile = TreePlotData(PlotMeasurementType.TsTreeDetails);

			// VRI sites add four further tree detail types to the TsTreeDetails plots.
			if (_dataGlobal.SitePurpose.IsVri())
			{
				treePlotsInFile = treePlotsInFile.Concat(TreePlotData(PlotMeasurementType.ValidationTreeDetail))
												 .Concat(TreePlotData(PlotMeasurementType.RangeandProjectionTreeDetail))
												 .Concat(TreePlotData(PlotMeasurementType.GrowthIngressProjectionTreeDetail))
						.Concat(TreePlotData(PlotMeasurementType.FiftyGraphTreeDetail))
						.ToList();
			}

			// Removes plots already validated above, so no plot is validated twice; the comparison
			// uses the PlotMeasurement type's own equality.
			treePlotsInFile = treePlotsInFile.Except(validatedPlots).ToList();

			treePlotsInFile.ForEach(pm =>
			{
				// Entries can be null here and are skipped.
				if (pm != null)
				{
					DirtyAndValidateAllTreesInPlot(pm);
				}
			});
		}

		/// <summary>
		/// Returns the stored plot measurements of one type for visit one, falling back to a single
		/// entry from a domain processor when none are stored.
		/// </summary>
		IList<PlotMeasurement> TreePlotData(PlotMeasurementType plotType)
		{
			// Reads existing measurements without creating new ones.
			var pms = _global.PlotMeasurementsNoCreate(plotType, SiteVisitSequence.One).ToList();

			if (!pms.Any())
			{
				// Resolves a domain processor from the injector instead of using the injected
				// _domainProcessor.
				var dp = Injector.Resolve<IDomainProcessor>();
				
				var pm = dp.PlotMeasurement(plotType, SiteVisitSequence.One);

				pms.Add(pm);
			}
			return pms;
		}

		void DirtyAndValidateAllTreesInPlot(PlotMeasurement pm)
		{
			//Enable validation
			pm.MustValidate = true;
			pm.TreeDetailVms.MustValidate = true;

			// Unlike ValidatePagedTrees, trees are filtered by plot measurement Id rather than by
			// site visit.
			var tds = pm.TreeDetailVms.Where(td => td.PlotMeasurementId == pm.Id && !td.IsPlaceHolder);

			tds.ForEach(td =>
			{
                // Each child collection and its items are flagged only when the collection is
                // non-empty.
                if (td.LogAssessments.Any()) { td.LogAssessments.MustValidate = true; td.LogAssessments.ForEach(la => la.MustValidate = true); }
                if (td.TreeDamages.Any()) { td.TreeDamages.MustValidate = true; td.TreeDamages.ForEach(la => la.MustValidate = true); }
                if (td.TreeLossIndicators.Any()) { td.TreeLossIndicators.MustValidate = true; td.TreeLossIndicators.ForEach(la => la.MustValidate = true); }

				td.MustValidate = true;

			});

			_validator.Validate(pm);
		}
	}
}
