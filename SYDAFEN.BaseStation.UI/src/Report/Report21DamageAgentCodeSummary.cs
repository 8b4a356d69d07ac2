/*
 * Builds a damage agent code summary across several samples. For each sample it switches the
 * active repository to that sample's database, selects the latest site visit, and keeps only trees
 * whose damage agent fields hold one of a fixed list of codes. The matching trees become
 * ReportDetail rows, and the identifiers of the samples that had matches are packed into label
 * rows of four. Parameters, labels and rows are serialized to XML and loaded into the typed
 * dataset Schema.Rpt21SchemaDamageAgent. PrintOptions then decides whether that dataset is queued
 * for Excel output or printed through a Crystal report file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.ViewModel.Model.Report;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using System.IO;
using SYDAFEN.Common.Domain.LookUp;
using IGlobal = SYDAFEN.Common.Processor.Data.IGlobal;
using ReportDocument = CrystalDecisions.CrystalReports.Engine.ReportDocument;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report21DamageAgentCodeSummary
    {

        /// <summary>
        /// Written into the DataSource and CreateUser report parameters.
        /// </summary>
        private const string _NOT_IMPLEMENTED = "Not Impl.";

        private IDomainProcessor _domainProcessor;
        /// <summary>
        /// Resolved from the Injector on first use and then kept in the backing field, as are
        /// Global and LookupCache below.
        /// </summary>
        private IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
        private IGlobal _global;
        private IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());
        private ILookupCache _lookupCache;
        private ILookupCache LookupCache => _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());
        /// <summary>
        /// _treeDetails is rebuilt for each sample, while _reportDetails and _sampleNames are reset
        /// at the start of each RunReport call that has samples.
        /// </summary>
        private List<TreeDetailVm> _treeDetails;
        private List<ReportDetail> _reportDetails;
        private List<SampleNames> _sampleNames;

        /// <summary>
        /// Returns NotPrinted when there are no samples. siteVisitId is only passed on as the key
        /// of the queued Excel dataset, and notUsed is never read.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm notUsed, ReportManager.ReportParameters parms,
                                                   IList<ReportManager.ReportDataset> datasetList, List<ReportSelectVm> samples)
        {
            var rslt = ReportManager.PrintStatus.NotPrinted;

            XDocument TXD;
            XDocument aXD = new XDocument(
                     new XElement("Rpt21SchemaDamageAgent"));


            if (samples == null || samples.Count == 0)
            {
                return rslt;
            }

            _reportDetails = new List<ReportDetail>();
            _sampleNames = new List<SampleNames>();
            var sampleidlist = new List<string>();

            ReportManager.ReportParameters myParms = parms;
            myParms.MeasurementDate = DateTime.Now.ToString("yyyy MMM dd");
            int n;
            string Labels;
            // The same join id "1" is written to every ReportDetail and SampleNames row below.
            parms.ReportJoinId = "1";

            foreach (var sample in samples)
            {
                try
                {
                    //use the latest Site Visit
                    var LastSiteVisitId = sample.SiteVisitIdMap.OrderBy(x => x.MeasurementNo).Last().SiteVisitId;

                    // The repository and Global.SiteVisitId are set before SiteWithSiteVisits and
                    // Global.TreeDetails are read, so those reads happen after the switch to this
                    // sample. If SiteVisitIdMap is empty, Last() throws, the catch below logs it,
                    // and the sample is skipped.
                    DomainProcessor.SetActiveRepository(sample.DatabasePath, true);

                    Global.SiteVisitId = LastSiteVisitId;

                    var siteVisit = DomainProcessor.SiteWithSiteVisits.SiteVisits.FirstOrDefault(x => x.Id == LastSiteVisitId);
                    // A sample with no matching visit adds no rows and no label.
                    if (siteVisit == null)
                    {
                        continue;
                    }

                    var ed = siteVisit.EndDate ?? new DateTime();
                    if (siteVisit.EndDate != null)
                    {
                        var formatted = ed.ToString("MM/dd/yyyy");
                    }

                    var sampleid = sample.SiteIdentifier.ToString();

                    // The two-argument string.Compare is case-sensitive, so "dd" does not match
                    // "DD". A null damage agent field compares unequal to every code and so never
                    // matches.
                    List<string> codes = new List<string> { "DD", "DF", "DR", "DS", "IB", "ID", "U" };

                    // create a domain collection from the grid rows
                    _treeDetails = Global.TreeDetails.Where(r => !r.IsReadOnly && !string.IsNullOrEmpty(r.Species)).ToList();
                    // cnt counts every editable tree with a species in this sample, not just the
                    // matching ones. With 40 such trees and 3 matches, all three rows get
                    // TreeCount "40".
                    var cnt = _treeDetails == null ? 0 : _treeDetails.Count();
                    if (_treeDetails != null)
                    {
                        // A tree is kept if any of its five damage agent fields equals a listed
                        // code. lst is deferred, so it is evaluated again by Count() and by the
                        // foreach.
                        var lst = _treeDetails.Where(r => codes.Any(b=>string.Compare(r.DamageAgent0,b)==0) ||
                                                        codes.Any(b => string.Compare(r.DamageAgent1, b) == 0) || 
                                                        codes.Any(b => string.Compare(r.DamageAgent2, b) == 0) ||
                                                        codes.Any(b => string.Compare(r.DamageAgent3, b) == 0) || 
                                                        codes.Any(b => string.Compare(r.DamageAgent4, b) == 0));
                        // A sample identifier is recorded only when at least one tree matched, so
                        // samples without matches get no label.
                        if (lst.Count() > 0)
                        {
                            sampleidlist.Add(sampleid);
                        }
                        foreach (var tree in lst)
                        {
                            // TreeNumber is left-padded to width 5 so that the string sort later
                            // orders it numerically up to five digits, putting "    9" before "
                            // 10". A missing number becomes five spaces. Each Da field holds the
                            // matching code, or a single space if that field's value is not in the
                            // list.
                            var rpt = new ReportDetail
                            {
                                ReportJoinId = "1",
                                TreeCount = cnt.ToString(),
                                SampleNumber = sampleid,
                                TreeNumber = tree.Number != null ? tree.Number.ToString().PadLeft(5) : "     ",
                                Species = tree.Species,
                                Status = tree.TreeExtantStance,
                                Da1 = codes.Any(b => string.Compare(tree.DamageAgent0, b) == 0) ? tree.DamageAgent0 : " ",
                                Da2 = codes.Any(b => string.Compare(tree.DamageAgent1, b) == 0) ? tree.DamageAgent1 : " ",
                                Da3 = codes.Any(b => string.Compare(tree.DamageAgent2, b) == 0) ? tree.DamageAgent2 : " ",
                                Da4 = codes.Any(b => string.Compare(tree.DamageAgent3, b) == 0) ? tree.DamageAgent3 : " ",
                                Da5 = codes.Any(b => string.Compare(tree.DamageAgent4, b) == 0) ? tree.DamageAgent4 : " ",
                            };
                            _reportDetails.Add(rpt);
                        }
                    }

                    continue;
                }
                catch (Exception e)
                {
                    // A failure is logged and the loop moves on to the next sample. Rows already
                    // added for the failing sample stay in the list.
                    Log.Error("Report21: Damage Agent Code Summary Report Error 1 in DB:" + sample.DatabasePath.Trim(), e);
                }
            }

            // Rows are ordered by sample identifier, then by padded tree number.
            _reportDetails = _reportDetails.OrderBy(r => r.SampleNumber).ThenBy(s => s.TreeNumber).ToList();

            List<string> myNames = sampleidlist.OrderBy(r=>r).ToList();

            n = 1;
            Labels = "";

            // Label packing: n counts the names in the current line. The first four names are
            // appended, each padded to 15 characters. The fifth name flushes the line and starts a
            // new one with n = 2, so every flushed line holds four names. For six samples A–F this
            // gives "A B C D" and then "E F".
            foreach (string akey in myNames)
            {
                if (n < 5)
                {
                    Labels = Labels + akey.PadRight(15);
                    n += 1;
                }
                else
                {
                    _sampleNames.Add(new SampleNames
                    {
                        Name = Labels,
                        ReportJoinId = "1"
                    });
                    n = 2;
                    Labels = akey.PadRight(15);
                }
            }

            // Flushes the last, possibly partial, line. When no sample matched, Labels stays empty
            // and no SampleNames row is added.
            if (Labels != "")
            {
                _sampleNames.Add(new SampleNames
                {
                    Name = Labels,
                    ReportJoinId = "1"
                });
                
            }

            parms.ReportName = "2-Letter Damage Agent Code Summary Report";
            parms.DataSource = _NOT_IMPLEMENTED;
            parms.CreateUser = _NOT_IMPLEMENTED;

            var myDamageList = _reportDetails.OrderBy(r => r.SampleNumber).ThenBy(r => r.TreeNumber).ToList();
            // HasData is "Y" when at least one tree matched, otherwise "N".
            parms.HasData = myDamageList.Any() ? "Y" : "N";

            // cast to old schema data

            try
            {
                // This uses the nested serialization class, not the Schema dataset of the same
                // name used below. Its property names become the XML element names that the
                // dataset reads.
                var data = new Rpt21SchemaDamageAgent { Parms = parms, SampleNamesRecs = _sampleNames, ReportDetails = myDamageList };

                // create an xml serializer against the report data model
                var xs = new XmlSerializer(typeof(Rpt21SchemaDamageAgent));
                // create a memory stream
                var ms = new MemoryStream();
                // serialize the data into memory
                xs.Serialize(ms, data);
                // reset the position in the stream
                ms.Seek(0, SeekOrigin.Begin);
                // create and load the xml document
                var xr = XmlReader.Create(ms);
                // TXD replaces the empty placeholder document built at the start.
                TXD = XDocument.Load(xr);

                // close our readers
                xr.Close();
                ms.Close();

                aXD = TXD;

                string s = aXD.ToString();
            }
            catch (Exception e)
            {
                Log.Error("Report21: Damage Agent Code Summary Report Error Constructing Xml Data", e);
                // A serialization failure ends the call with PrintError, and nothing is added to
                // datasetList.
                return ReportManager.PrintStatus.PrintError;
            }

            var rptDataSetViewer = new Schema.Rpt21SchemaDamageAgent();
            // Constraints are switched off before ReadXml, so rows that break the dataset's
            // constraints do not throw while loading. AcceptChanges then marks the loaded rows as
            // unchanged.
            rptDataSetViewer.EnforceConstraints = false;
            rptDataSetViewer.ReadXml(aXD.CreateReader(), XmlReadMode.ReadSchema);
            rptDataSetViewer.AcceptChanges();

            var parm = rptDataSetViewer.Parms.Rows[0];
            // Path.Combine gets a single concatenated argument, so _ReportAssetPath must already
            // end with a directory separator.
            var myFqn = Path.Combine(ReportManager._ReportAssetPath + "rpt21DamageAgentExcel.rpt");

            // dump the report to the specified printer
            rslt = ReportManager.PrintStatus.NotPrinted;

            // change the dataset into something defined by reportclass and report24, report21, etc., and add it to the list to show

            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                // place "Not Reported" in the cache until xls has been run
                rslt = ReportManager.PrintStatus.Cached;
                // For any option other than Print, the dataset, the template path and the
                // "DAMAGEAGENTCODE" key are queued, and the report is marked Cached.
                datasetList.Add(ReportManager.ReportDataset.MakeMultiSampleXls(parms, rptDataSetViewer, myFqn, "DAMAGEAGENTCODE", siteVisitId));
            }
            else
            {
                // The ReportDocument is disposed at the end of this block. If the template file is
                // missing, the result stays NotPrinted.
                using var CrReport = new ReportDocument();
                if (File.Exists(myFqn))
                {
                    CrReport.Load(myFqn);
                    CrReport.SetDataSource(rptDataSetViewer);
                    // A successful print is reported as Cached, a failed one as PrintError.
                    rslt = ReportManager.PrintCrystalReport(CrReport, parms.ReportName)
                        ? ReportManager.PrintStatus.Cached
                        : ReportManager.PrintStatus.PrintError;
                }


            }
            return rslt;
        }

        /// <summary>
        /// One label line holding up to four sample identifiers, each padded to 15 characters.
        /// </summary>
        public class SampleNames
        {
            public string ReportJoinId { get; set; }
            public string Name { get; set; }

        }

        /// <summary>
        /// Root object for XmlSerializer. Its class name becomes the root element name.
        /// </summary>
        public class Rpt21SchemaDamageAgent
        {
            public List<SampleNames> SampleNamesRecs { get; set; }
            public ReportManager.ReportParameters Parms { get; set; }
            public List<ReportDetail> ReportDetails { get; set; }
        }
        /// <summary>
        /// One row per matching tree, with every field a string. IsNullable makes a null value
        /// appear as an element marked xsi:nil instead of being left out.
        /// </summary>
        public class ReportDetail
        {
            public string ReportJoinId { get; set; }
            public string SampleNumber { get; set; }
            public string TreeCount { get; set; }
            public string TreeNumber { get; set; }
            [XmlElement(IsNullable = true)]
            public string Species { get; set; }
            [XmlElement(IsNullable = true)]
            public string Status { get; set; }
            [XmlElement(IsNullable = true)]
            public string Da1 { get; set; }
            [XmlElement(IsNullable = true)]
            public string Da2 { get; set; }
            [XmlElement(IsNullable = true)]
            public string Da3 { get; set; }
            [XmlElement(IsNullable = true)]
            public string Da4 { get; set; }
            [XmlElement(IsNullable = true)]
            public string Da5 { get; set; }
            
        }

    }
}
