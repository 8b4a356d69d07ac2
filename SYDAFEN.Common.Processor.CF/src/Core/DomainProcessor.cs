/*
 * Serves domain data from the active repository: access notes, canned note text, a calculated top
 * height tree detail, the site's calculation location code, log numbering and tree counter
 * formats. The constructor subscribes to repository change and site visit change events, and a
 * site visit change drops the cached tree list pager and resets validation state. The pager is
 * built lazily on first access from the current site visit and site purpose, and the counter
 * format depends on whether that pager pages.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.EventAggregator.Announcer;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Event.ValidationTime;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor, ITreeListPagerProcessor
    {
        private string _pathBeingRemoved;
        private ITreeListPager _treeListPager;
        protected readonly ILookupCache _LookupCache;
        private readonly ValidationTimeManager _validationTimeManager;
        private readonly int[] _smallTreeTallyMapRowNumberToDigit = new[] { 7, 4, 1, 0, 8, 5, 2, 9, 6, 3 };
        private IValidationClassProvider _validationClassProvider;
        const string _MSG_ADDED = "Plot measurement created on demand.";
        public const string DOWN_LOADED_SITE_VISIT_STATUS = "DWNLD";
        public const string DRAFT_SITE_VISIT_STATUS = "DRAFT";
        private Guid id;
        private SitePurpose? copyPurpose;
        private IValidator _validator;

        /// <summary>
        /// Subscribes to repository changes before aligning database metadata, then subscribes to
        /// site visit changes; each instance gets its own new Guid in id.
        /// </summary>
        public DomainProcessor(IDatabaseDirectoryWatcher directoryWatcher, IRepositoryChangeEvent repositoryChangeEvent, ISiteVisitChanged siteVisitChanged, IDataGlobal dataGlobal, IGlobal global, ISettings settings, ILookupCache lookupCache, ValidationManager validationManager, ValidationTimeManager validationTimeManager, IMapper mapper, IAnnouncer townCrier, IDomainMetadataRepository domainMetadataRepository)
            : base(directoryWatcher, repositoryChangeEvent, siteVisitChanged, dataGlobal, global, settings, validationManager, mapper, townCrier, domainMetadataRepository)
        {
            _LookupCache = lookupCache;
            _validationTimeManager = validationTimeManager;
            _RepositoryChangeEvent.Subscribe(OnRepositoryChange);
            AlignDbMetadata();
            siteVisitChanged.Subscribe(OnSiteVisitChanged);
            id = Guid.NewGuid();
        }

        public IIdSelfTrackingCollection<AccessNote> AccessNotes
        {
            get
            {
                return _ActiveRepository.AccessNotes;
            }
        }

        public IEnumerable<string> CannedNotesList
        {
            get
            {
                // The file sits in the settings documents directory; any exception while opening
                // or reading it is swallowed and a one-element message list is returned in place
                // of the notes.
                string fileName = Path.Combine(_Settings.DocumentsDirectory, "CannedNotes.txt");
                try
                {
                    using (StreamReader rdr = new StreamReader(fileName))
                    {
                        string allText = rdr.ReadToEnd();
                        return allText.LineStrings();
                    }
                }
                catch (Exception)
                {
                }
                return new[] { "Cannot open CannedNotes.txt." };
            }
        }

        private void OnSiteVisitChanged(Guid? siteVisitId)
        {
            // Clearing the cached pager makes the next TreeListPager access build a new one for
            // the newly selected site visit.
            _treeListPager = null;
            ValidationClassProvider.Clear();
            Validator.ResetValidatorForSiteVisit();
        }

        private ITreeListPager TreeListPager
        {
            get
            {
                if (_treeListPager == null)
                {
                    // Only a remeasurement visit whose site purpose may page gets the paging
                    // pager; every other visit gets a single-page pager.
                    _treeListPager = _DataGlobal.SiteVisitPurpose == SiteVisitPurpose.Remeasurement
                                                  && _DataGlobal.SitePurpose.SitePurposeMayPageInEfr()
                                         ? new PspRemeasureTreeListPager(_ActiveRepository) as ITreeListPager
                                         : new SinglePageTreePager(_ActiveRepository);
                    _treeListPager.Initialize();

                    // After initializing, a paging pager that finds nothing to page is replaced by
                    // an initialized single-page pager, so paging is used only when it is needed.
                    if (_treeListPager is PspRemeasureTreeListPager
                       && !_treeListPager.NeedToPage)
                    {
                        _treeListPager = new SinglePageTreePager(_ActiveRepository);
                        _treeListPager.Initialize();
                    }
                }
                return _treeListPager;
            }
        }
        /// <summary>
        /// The as cast yields null when the current pager does not implement
        /// ITreeListPagerProcessor.
        /// </summary>
        private ITreeListPagerProcessor TreeListPagerProcessor => TreeListPager as ITreeListPagerProcessor;

        public TreeDetailVm CalculatedTopHeightTreeDetail(Guid siteVisitId)
        {
            return _ActiveRepository.CalculatedTopHeightTreeDetail(siteVisitId);
        }

        public string GcSiCalcLocationCode()
        {
            string returnVar = null;
            // Only the first column of the first row is read; when Site has no rows the method
            // returns null.
            var list = SelectQueryPassThrough("SELECT SiCalcLocationCode FROM Site");
            if (list.Any())
            {
                returnVar = (string)list.First()[0].DbNullable();
            }
            return returnVar;
        }

        public void EnsureCorrectLogSequence(ISelfTrackingCollection<LogAssessment> logAssessments)
        {
            // Numbers the logs from 1 in collection order and flags only the last one; with three
            // logs they get 1, 2 and 3 and only log 3 is last. An empty collection makes Take(-1)
            // yield nothing and LastOrDefault return null, so nothing changes.
            int logNumber = 1;
            logAssessments.Take(logAssessments.Count - 1)
                          .ForEach(la =>
                            {
                                la.IsLastLog = false;
                                la.LogNumber = logNumber;
                                logNumber++;
                            });
            var lastLog = logAssessments.LastOrDefault();
            if (lastLog != null)
            {
                lastLog.IsLastLog = true;
                lastLog.LogNumber = logNumber;
            }
        }

        public string TreeCounterStringFormat(PlotMeasurementType? plotType, int? plotNumber)
        {
            // A paged tree list gets an empty format, so no counter text is shown.
            if(TreeListIsPaged)
                return string.Empty;

            string format = string.Empty;
            if (_DataGlobal.SitePurpose.IsGroundCall())
            {
                // The doubled braces keep {0} and {1} as placeholders for a later string.Format;
                // for plot 3 the result is "p#3 {0}/{1}".
                format = _Global.ShowTreesForAllPlots ? "All {0}/{1}" : $"p#{plotNumber} {{0}}/{{1}}";
            }
            else if (_DataGlobal.SitePurpose.IsVri())
            {
                // When trees for all plots are not shown, plotType must have a value and its plot
                // category name must be non-empty, since only its first letter is used as the
                // prefix.
                format = _Global.ShowTreesForAllPlots ? "All {0}/{1}" : $"{plotType.Value.GetPlotCategory(_DataGlobal.SitePurpose).Name().Substring(0, 1)} {{0}}/{{1}}";
            }
            else
            {
                format = _Global.ShowTreesForAllPlots ? "All {0}/{1}" : "{0}/{1}";

            }
            return format;
        }
    }
}
