/*
 * Validates all tree data and plot clusters of the current site visit while a progress form is
 * shown. ValidateAll pauses the ValidationManager's event publishing. ValidateAllPlots then flags
 * and validates every tree plot measurement, first those already loaded in memory and then stored
 * ones not yet loaded. After that, each plot cluster is flagged and validated. Publishing resumes
 * and results are saved only after all of these validation calls.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI.Dialogs.Progress;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Validation.View.Home
{
    public class PlotClusterAndTreeDetailsValidator
    {
        public PlotClusterAndTreeDetailsValidator(IGlobal global, IDataGlobal dataGlobal,
            Processor.Core.IDomainProcessor dp, IValidator validator)
        {
            _global = global;
            _dataGlobal = dataGlobal;
            _validator = validator;
            _domainProcessor = dp;
        }

        public void ValidateAll()
        {
            using (var progress = Injector.Resolve<ValidationProgressForm>())
            {
                var manager = Injector.Resolve<ValidationManager>();
                manager.PausePublishEvents = true;

                progress.Show();

                progress.SetMessage("Finding in-memory modified trees...");
                ValidateAllPlots(progress);

                progress.SetMessage("Validating Plot Cluster...");
                // GetTreePlotClusters yields key/collection pairs; SelectMany flattens the
                // clusters of every key for the current visit, and each one is flagged with
                // MustValidate before Validate runs on it.
                _global.GetTreePlotClusters(SiteVisitSequence.Current).SelectMany(kvp => kvp.Value).ToList()
                    .ForEach(pc =>
                             {
                                 pc.MustValidate = true;
                                 _validator.Validate(pc);
                             });

                manager.PausePublishEvents = false;
                progress.SetMessage("Saving validation results...");
                _global.SaveValidationResults();
            }
        }

        /// <summary>
        /// Fetched from the global on first access and cached in _plotMeasurement; later reads
        /// return the cached object.
        /// </summary>
        private PlotMeasurement TreePlot { get { return _plotMeasurement ?? (_plotMeasurement = _global.PlotMeasurement(PlotMeasurementType.TM)); } }

        private void ValidateAllPlots(ValidationProgressForm validationProgressForm)
        {
            // Keeps only entries whose key is a tree plot type, and from each takes only the
            // measurements of the current visit sequence.
            var loadedPlotMeasurements = _global.PlotMeasurements
                .Where(pms => pms.Key.IsTreePlotMeasurement())
                .SelectMany(p => p.Value[SiteVisitSequence.Current]).ToList();

            loadedPlotMeasurements.ForEach(pm =>
                                           {
                                               DirtyAndValidateAllTreesInPlot(pm);
                                           });

            // Not all of the editable tree details are loaded because the user has not changed to their respective screens. 
            // have to query in the db all the treedetails so we can validate the ones that have not been loaded during the session.
            validationProgressForm.SetMessage("Finding stored modified trees...");
            // The TM measurements the global already holds, or one obtained from the domain
            // processor when it holds none.
            IList<PlotMeasurement> allTreePlotDatas = TreePlotData(PlotMeasurementType.TM);


            // VRI sites also re-check the four auxiliary tree plots.
            if (_dataGlobal.SitePurpose.IsVri())
                allTreePlotDatas =
                    allTreePlotDatas.Concat(TreePlotData(PlotMeasurementType.AuxN))
                        .Concat(TreePlotData(PlotMeasurementType.AuxE))
                        .Concat(TreePlotData(PlotMeasurementType.AuxS))
                        .Concat(TreePlotData(PlotMeasurementType.AuxW))
                        .ToList();

            // Drops measurements already handled in the in-memory pass so none is validated twice:
            // loaded [A, B] and stored [A, C] leave only C, judged by PlotMeasurement equality.
            allTreePlotDatas = allTreePlotDatas.Except(loadedPlotMeasurements).ToList();

            allTreePlotDatas.ForEach(pm =>
                                     {
                                         // TreePlotData adds the domain processor's result without
                                         // checking it, so entries may be null and are skipped.
                                         if (pm != null)
                                             DirtyAndValidateAllTreesInPlot(pm);
                                     });
        }

        /// <summary>
        /// Returns the global's existing measurements of this type without creating any. When there
        /// are none, it asks a newly resolved IDomainProcessor for one for the current visit and
        /// adds it, so the list always has at least one entry.
        /// </summary>
        private IList<PlotMeasurement> TreePlotData(PlotMeasurementType plotType)
        {
            var list = _global.PlotMeasurementsNoCreate(plotType).ToList();
            if (!list.Any())
            {
                var pm = Injector.Resolve<IDomainProcessor>().PlotMeasurement(plotType, SiteVisitSequence.Current, null, true);
                list.Add(pm);
            }

            return list;
        }

        /// <summary>
        /// Sets MustValidate on the plot, its tree collection, each qualifying tree, and each
        /// non-empty child collection with its items, then makes a single Validate call on the
        /// plot.
        /// </summary>
        private void DirtyAndValidateAllTreesInPlot(PlotMeasurement pm)
        {
            pm.MustValidate = true;
            pm.TreeDetailVms.MustValidate = true;
            // Trees that belong to another plot measurement, and placeholder rows, are left
            // unflagged.
            pm.TreeDetailVms.Where(td => td.PlotMeasurementId == pm.Id && !td.IsPlaceHolder)
                .ForEach(td =>
                         {
                             // Empty child collections are not flagged at all.
                             if (td.LogAssessments.Any())
                             {
                                 td.LogAssessments.MustValidate = true;
                                 td.LogAssessments.ForEach(la => la.MustValidate = true);
                             }


                             if (td.TreeDamages.Any())
                             {
                                 td.TreeDamages.MustValidate = true;
                                 td.TreeDamages.ForEach(la => la.MustValidate = true);
                             }


                             if (td.TreeLossIndicators.Any())
                             {
                                 td.TreeLossIndicators.MustValidate = true;
                                 td.TreeLossIndicators.ForEach(la => la.MustValidate = true);
                             }

                             td.MustValidate = true;
                         });

            _validator.Validate(pm);
        }

        private readonly IGlobal _global;
        private readonly IDataGlobal _dataGlobal;
        private readonly IValidator _validator;
        private readonly IDomainProcessor _domainProcessor;
        private PlotMeasurement _plotMeasurement;
    }
}
