/*
 * Builds the tree details list grid from the inherited tree detail controls. It decides which
 * columns exist, which are hidden, and their order, index and section, based on the site purpose
 * in the shared data and on the site-tree flags in Global. Each read of TreeDetailsListGrid
 * rebuilds the whole grid and, along the way, records the last section of each column group in
 * _LastSectionIndex. FirstSectionInGroup and LastSectionInGroup look up group bounds in that list,
 * so the grid must be read before either is called. A few overridden controls set their section,
 * and set the residual and walkthrough button visibility to match the grid columns hidden in the
 * same modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Database.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.HeadInfo;
using SYDAFEN.Common.Processor.View.ToolTip;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Cycle.Implementation;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Database.Tables;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    /// <summary>
    /// Metadata for the tree details list view stuff.
    /// </summary>
    public class TreeDetailsListViewMetadata : TreeDetailsViewMetadata
    {
        #region Fields
        /// <summary>
        /// Holds the last section number of each column group, in the order the groups are built.
        /// TreeDetailsListGrid clears and refills it on every read, so FirstSectionInGroup and
        /// LastSectionInGroup reflect the most recently built grid.
        /// </summary>
        public readonly List<int> _LastSectionIndex = new List<int>();
        #endregion

        #region Properties
        #region Site Visit Attribute Metadata
        
        /// <summary>
        /// Takes the base control and moves it to section 5, the section also used for the planted
        /// column and the residual and walkthrough buttons.
        /// </summary>
        public override ControlMetadata Comments
        {
            get
            {
                ControlMetadata ret = base.Comments;
                ret.Section = 5;
                return ret;
            }
        }

        /// <summary>
        /// The base button is changed in place and returned. The label carries the F11 key hint,
        /// while the grid column for the same control is labelled "Res.".
        /// </summary>
        public override ButtonMetadata ResidualCode
        {
            get
            {
                ButtonMetadata ret = base.ResidualCode;
                ret.Label = "Res: F11";
                ret.Section = 5;
                // The residual button is hidden while only site trees are shown or candidates are
                // being chosen, matching the residual column in the grid.
                ret.IsVisible = !Global.OnlyShowSiteTrees && !Global.SelectingSiteTreeCandidates;
                return ret;
            }
        }

        
        #endregion

        /// <summary>
        /// Virtual, so a derived screen can change the grid. Sections group the columns: 1, 5, 20,
        /// 25 and 30 for tree attributes, 1010 to 1050 for loss, 2010 to 2050 for damage, and 3010
        /// to 3050 for grades. Only the group ends at 30 and above are recorded. Example: without
        /// ShowTreesForAllPlots, the tree number gets index 0. With it, the plot column gets 0 and
        /// the tree number gets 1.
        /// </summary>
        public virtual GridMetadata TreeDetailsListGrid
        {
            get
            {
                // Each added column takes the next index whether it is visible or hidden, so a
                // column's index depends on which conditional columns came before it.
                int curIndex = 0;
                // Rows can be added and deleted only while neither site-tree flag is set. Example:
                // ShowTreesForAllPlots with no candidate selection gives a read-only grid. Once
                // SelectingSiteTreeCandidates is set, the grid is editable whatever the other
                // flags are.
                GridMetadata ret = new GridMetadata
                {
                    AllowNewRows = !Global.OnlyShowSiteTrees && !Global.SelectingSiteTreeCandidates,
                    AllowDeleteRows = !Global.OnlyShowSiteTrees && !Global.SelectingSiteTreeCandidates,
                    Name = "Tree Details",
                    ReadOnly =
                        (Global.ShowTreesForAllPlots || Global.OnlyShowSiteTrees) &&
                        !Global.SelectingSiteTreeCandidates,
                    Section = 1
                };
                // The list is rebuilt with the columns below; clearing it first keeps entries from
                // an earlier read from mixing with this one.
                _LastSectionIndex.Clear();
                // hasTDLossDamage is true for permanent sample plot surveys. It only shapes the
                // loss groups further down, turning each into two columns instead of four.
                bool hasTDLossDamage = _DataGlobal.SitePurpose.IsPsp();
                // Ground calls show the layer column and hide broken top, residual and height to
                // live crown. Because && binds tighter than ||, the stance column is hidden for
                // every ground call, and in site-tree view for every purpose but VRI.
                bool isGroundCall = _DataGlobal.SitePurpose.IsGroundCall();//Agent or Ground Call

                //PlotNum - Only appears when visiting a Site Visit and need to see all trees.
                if (Global.ShowTreesForAllPlots)
                {
                    // Added only when trees for all plots are shown. When it is present, every
                    // later column's index is one higher than without it.
                    ret.Columns.Add(
                        new ColumnMetadata(PlotMeasurementTypeName)
                        {
                            Alignment = HorizontalAlignment.Center,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = curIndex++,
                            Width = 54
                        }
                    );
                }

                //Tree Number
                ret.Columns.Add(
                    new ColumnMetadata(Number)
                    {
                        Alignment = HorizontalAlignment.Right,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = curIndex++,
                        Label = "Tree",
                        Width = 45
                    }
                );

                //TaggingSectorNumber
                ret.Columns.Add(
                    new ColumnMetadata(TaggingSectorNumber)
                    {
                        Alignment = HorizontalAlignment.Center,
                        ColumnVisibility = TaggingSectorNumber.IsVisible == true ? ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        FirstSectionFirstFocus = true,
                        Index = curIndex++,
                        Label = "S",
                        Width = 50
                    }
                );

                //Quadrant
                ret.Columns.Add(
                    new ColumnMetadata(Quadrant)
                    {
                        Alignment = HorizontalAlignment.Center,
                        ColumnVisibility = Quadrant.IsVisible == true ? ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        Label = "Quad",
                        Width = 60,
                        Index = curIndex++
                    }
                );

                //Site Type
                ret.Columns.Add(
                    new ColumnMetadata(TreeSiteTypes)
                    {
                        Alignment = HorizontalAlignment.Center,
                        ColumnVisibility = Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates ? ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        Index = curIndex++,
                        Section = 1,
                        Label = "Type",
                        Width = 55
                    }
                );

                //Species
                ret.Columns.Add(
                    new ColumnMetadata(Species)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        FirstSectionFirstFocus = true,
                        Index = curIndex++,
                        Label = "SPP",
                        Width = 57
                    }
                );

                //Layer
                ret.Columns.Add(
                    new ColumnMetadata(Layer)
                    {
                        ColumnVisibility = isGroundCall ? ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        Index = curIndex++,
                        Section = 1,
                        Width = 46
                    }
                );

                //TreeExtantStance
                ret.Columns.Add(
                    new ColumnMetadata(TreeExtantStance)
                    {
                        ColumnType = ColumnType.TreeStanceButton,
                        ColumnVisibility = isGroundCall || Global.OnlyShowSiteTrees && !_DataGlobal.SitePurpose.IsVri() ? ColumnVisibility.Hidden : ColumnVisibility.Frozen,
                        Index = curIndex++,
                        Label = "L/D\r\nS/F",
                        Width = 46
                    }
                );

                // Diameter and, below, total height are frozen in every mode. No visibility
                // condition is applied to either.
                ret.Columns.Add(
                    new ColumnMetadata(Diameter)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = curIndex++,
                        Width = 63
                    }
                );

                //Diameter Source
                ret.Columns.Add(
                    new ColumnMetadata(DiameterSource)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Frozen,
                        Index = curIndex++,
                        Width = 40,
                        Alignment = HorizontalAlignment.Center
                    }
                );

                //TotalHeight
                ret.Columns.Add(
                    new ColumnMetadata(TotalHeight)
                    {
                        Index = curIndex++,
                        Width = 51,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        HasRightHandBorder = !Global.SelectingSiteTreeCandidates && !Global.OnlyShowSiteTrees && !_DataGlobal.SitePurpose.IsGroundCall()
                    }
                );

                //HeightSource
                ret.Columns.Add(
                    new ColumnMetadata(HeightSource)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Normal,
                        Index = curIndex++,
                        Width = 40,
                        Alignment = HorizontalAlignment.Center
                    }
                );
                

                //Set Top Height
                bool isPspSifSelect = _DataGlobal.SitePurpose.HasValue && (_DataGlobal.SitePurpose.IsPsp() || _DataGlobal.SitePurpose.IsCmi()) && Global.SelectingSiteTreeCandidates ;
                // Both set-columns are always added, so they always take an index. They are shown
                // only while choosing candidates on a PSP or CMI site. Example: CMI with
                // SelectingSiteTreeCandidates shows both, and CMI without it hides both.
                ret.Columns.Add(
                    new ColumnMetadata(SetTopHeightTree)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = isPspSifSelect ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Index = curIndex++,
                        Width = 55
                    }
                );

                
                //Set Primary Species
                ret.Columns.Add(
                    new ColumnMetadata(SetLeadingSpeciesType)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = isPspSifSelect ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Index = curIndex++,
                        Width = 55
                    }
                );

                //Crown Class
                ret.Columns.Add(
                    new ColumnMetadata(CrownClass)
                    {
                        ColumnType = ColumnType.CodeButton,
                        Index = curIndex++,
                        Width = 33,
                        Alignment = HorizontalAlignment.Center,
                        ColumnVisibility = ColumnVisibility.Normal
                    }
                );

                //HeightToLiveCrown
                ret.Columns.Add(
                    new ColumnMetadata(HeightToLiveCrown)
                    {
                        Index = curIndex++,
                        Label = "Ht.\r\nLC",
                        Width = 36,
                        ColumnVisibility = !Global.OnlyShowSiteTrees && !Global.SelectingSiteTreeCandidates && _DataGlobal.SitePurpose != SitePurpose.Nwfp && _DataGlobal.SitePurpose != SitePurpose.Dfbc && !isGroundCall ? ColumnVisibility.Normal : ColumnVisibility.Hidden
                    }
                );

                //IsBrokenTop
                ret.Columns.Add(
                    new ColumnMetadata(IsBrokenTop)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates || isGroundCall ? ColumnVisibility.Hidden : ColumnVisibility.Normal,
                        Index = curIndex++,
                        Label = "Brkn\r\nTop",
                        Width = 55
                    }
                );

                //ResidualCode
                ret.Columns.Add(
                    new ColumnMetadata(ResidualCode)
                    {
                        ColumnType = ColumnType.CodeButton,
                        Index = curIndex++,
                        Label = "Res.",
                        Width = 45,
                        ColumnVisibility = Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates || isGroundCall ? ColumnVisibility.Hidden : ColumnVisibility.Normal
                    }
                );

                //WalkthroughCode
                ret.Columns.Add(
                    new ColumnMetadata(WalkthroughCode)
                    {
                        ColumnType = ColumnType.CodeButton,
                        Index = curIndex++,
                        Label = "Walk",
                        Width = 45,
                        ColumnVisibility =
                            (_DataGlobal.SitePurpose.IsNfi() || _DataGlobal.SitePurpose.IsCmi() || _DataGlobal.SitePurpose.IsEarlyYsm()) && !Global.OnlyShowSiteTrees && _DataGlobal.SitePurpose != SitePurpose.Nwfp
                                ? ColumnVisibility.Normal
                                : ColumnVisibility.Hidden
                    }
                );

                // The planted column exists only for survey types that use the planted flag, and
                // CMI shows it as a checkbox where others use a boolean.
                if (!Global.OnlyShowSiteTrees && _DataGlobal.SitePurpose.UsesPlantedTreeFlag())
                {
                    // When this column is not added, every later column's index drops by one, and
                    // section 5 then holds only the buttons and comments.
                    ret.Columns.Add(
                        new ColumnMetadata(IsPlanted)
                        {
                            Alignment = HorizontalAlignment.Center,
                            ColumnType = _DataGlobal.SitePurpose == SitePurpose.Cmi ? ColumnType.CheckBox : ColumnType.Bool,
                            ColumnVisibility = ColumnVisibility.Normal,
                            Index = curIndex++,
                            Label = "Planted",
                            Width = 55,
                            Section = 5
                        }
                    );
                }

                // The three condition columns are always added in section 25 but shown only when
                // IsNfi is true. For any other purpose they keep their indexes and stay hidden.
                ret.Columns.Add(
                    new ColumnMetadata(BarkRetention)
                    {
                        Index = curIndex++,
                        Section = 25,
                        Width = 55,
                        ColumnVisibility = ( _DataGlobal.SitePurpose.IsNfi() )?ColumnVisibility.Normal: ColumnVisibility.Hidden
                    }
                );

                //CrownCondition
                ret.Columns.Add(
                    new ColumnMetadata(CrownCondition)
                    {
                        Index = curIndex++,
                        Section = 25,
                        Width = 55,
                        ColumnVisibility = ( _DataGlobal.SitePurpose.IsNfi() )?ColumnVisibility.Normal: ColumnVisibility.Hidden
                    }
                );

                //WoodCondition
                ret.Columns.Add(
                    new ColumnMetadata(WoodCondition)
                    {
                        Index = curIndex++,
                        Section = 25,
                        Width = 55,
                        ColumnVisibility = ( _DataGlobal.SitePurpose.IsNfi() )?ColumnVisibility.Normal: ColumnVisibility.Hidden
                    }
                );

                // Ground calls add these columns later, after the age columns, so only one set is
                // ever added.
                if (!isGroundCall)
                {
                    //Azimuth
                    ret.Columns.Add(
                        new ColumnMetadata(Azimuth)
                        {
                            Index = curIndex++,
                            Section = 25,
                            Width = 55
                        }
                    );

                    //Distance Target
                    ret.Columns.Add(
                        new ColumnMetadata(DistanceTarget)
                        {
                            ColumnType = ColumnType.CodeButton,
                            ColumnVisibility = ColumnVisibility.Hidden,
                            Index = curIndex++,
                            Section = 25,
                            Width = 50
                        }
                    );

                    //SlopeDistance
                    ret.Columns.Add(
                        new ColumnMetadata(SlopeDistance)
                        {
                            Index = curIndex++,
                            Section = 25,
                            Width = 55,
                            ColumnVisibility = Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Normal
                        }
                    );

                    //Slope
                    ret.Columns.Add(
                        new ColumnMetadata(Slope)
                        {
                            Index = curIndex++,
                            Section = 25,
                            Width = 55,
                            ColumnVisibility =
                                Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Normal
                        }
                    );

                    //Distance
                    ret.Columns.Add(
                        new ColumnMetadata(Distance)
                        {
                            Index = curIndex++,
                            HasRightHandBorder = isGroundCall ? Global.SelectingSiteTreeCandidates == true : true,
                            Label = "Horiz.\r\nDist.",
                            ReadOnly = true,
                            Section = 25,
                            Width = 65
                        }
                    );
                }

                //NearTreeNumber (only used for PSP)
                if (_DataGlobal.SitePurpose.IsPsp())
                {
                    // Added only for permanent sample plots, in section 25. For a non-ground-call
                    // survey it follows the distance columns, and for a ground call it comes
                    // before the age columns.
                    ret.Columns.Add(
                        new ColumnMetadata(NearTreeNumber)
                        {
                            Alignment = HorizontalAlignment.Right,
                            Index = curIndex++,
                            Label = "Near\r\nTr#",
                            Section = 25,
                            Width = 45
                        }
                    );
                }

                //MeasurementAnomaly
                ret.Columns.Add(
                    new ColumnMetadata(MeasurementAnomaly)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = MeasurementAnomaly.IsVisible.Value ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        HasRightHandBorder = true,
                        Index = curIndex++,
                        Section = 25,
                        Width = 50
                    }
                );

                // The age columns share section 30 by default, but the ground-call columns further
                // down use sections 25 and 20 directly.
                int sectionNumber = 30;
                //AgeMeasure
                ret.Columns.Add(
                    new ColumnMetadata(AgeMeasure)
                    {
                        Label = "Msr\r\nCode",
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = Global.OnlyShowSiteTrees || isGroundCall ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Index = curIndex++,
                        Section = sectionNumber,
                        Width = 55
                    }
                );

                //Boring Age
                ret.Columns.Add(
                    new ColumnMetadata(BoringAge)
                    {
                        ColumnVisibility = Global.OnlyShowSiteTrees ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Label = "Field\r\nAge",
                        Index = curIndex++,
                        Section = sectionNumber,
                        Width = 65
                    }
                );

                // In this path the missed-years column sits in section 30 with the label "Missed
                // Years" and is shown only in site-tree view. The ground-call copy further down
                // uses section 25 and the shorter label.
                if (!isGroundCall)
                {
                    //AgeCoreMissedYears
                    ret.Columns.Add(
                        new ColumnMetadata(AgeCoreMissedYears)
                        {
                            ColumnVisibility = Global.OnlyShowSiteTrees ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                            Label = "Missed\r\nYears",
                            Width = 70,
                            Index = curIndex++,
                            Section = sectionNumber
                        }
                    );
                }

                //MicroscopeAge
                ret.Columns.Add(
                    new ColumnMetadata(MicroscopeAge)
                    {
                        ColumnVisibility = isGroundCall || Global.OnlyShowSiteTrees ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Label = "Office\r\nAge",
                        Index = curIndex++,
                        Section = sectionNumber,
                        Width = 65
                    }
                );

                // The three suitability columns exist only in site-tree view, each in section 30.
                // Without a ground call, the last column added before the group ends are recorded
                // is then one of these.
                if (Global.OnlyShowSiteTrees)
                {
                    // Suitability for height, labelled "Suit Ht".
                    ret.Columns.Add(
                        new ColumnMetadata(IsSuitableForHeight)
                        {
                            Label = "Suit\r\nHt",
                            Index = curIndex++,
                            Section = sectionNumber,
                            Width = 60
                        }
                    );

                    // Suitability for age, labelled "Suit Age".
                    ret.Columns.Add(
                        new ColumnMetadata(IsSuitableForAge)
                        {
                            Label = "Suit\r\nAge",
                            Index = curIndex++,
                            Section = sectionNumber,
                            Width = 60
                        }
                    );

                    // Suitability for site index, labelled "Suit SI".
                    ret.Columns.Add(
                        new ColumnMetadata(IsSuitableForSite)
                        {
                            Label = "Suit\r\nSI",
                            Index = curIndex++,
                            Section = sectionNumber,
                            Width = 60
                        }
                    );
                }

                // Ground-call surveys skip the distance columns and the missed-years column added
                // earlier, and add them here instead, after the age columns, so their position in
                // the grid differs between survey types.
                if (isGroundCall)
                {
                    // Section 25 here, where the non-ground-call path uses 30. No visibility is
                    // given, unlike the hidden-unless-site-tree rule of the other copy.
                    ret.Columns.Add(
                        new ColumnMetadata(AgeCoreMissedYears)
                        {
                            Label = "Missd\r\nYrs",
                            Index = curIndex++,
                            Section = 25,
                            Width = 75
                        }
                    );

                    // The prorated length and ring count columns appear only for ground calls, in
                    // section 25.
                    ret.Columns.Add(
                        new ColumnMetadata(ProratedLength)
                        {
                            Label = "Pro\r\nLen",
                            Index = curIndex++,
                            Section = 25,
                            Width = 50
                        }
                    );

                    // Follows the prorated length column directly, in the same section.
                    ret.Columns.Add(
                        new ColumnMetadata(ProratedRingCount)
                        {
                            Label = "Pro\r\nCount",
                            Index = curIndex++,
                            Section = 25,
                            Width = 55
                        }
                    );

                    // Read-only, like the total age column that follows.
                    ret.Columns.Add(
                        new ColumnMetadata(AgeCorrection)
                        {
                            Label = "Yrs to\r\nBH Corr",
                            Index = curIndex++,
                            Section = 25,
                            Width = 70,
                            ReadOnly = true
                        }
                    );

                    // The only column in section 20. It comes after section-25 columns, so section
                    // numbers do not rise steadily across the grid.
                    ret.Columns.Add(
                        new ColumnMetadata(TotalAge)
                        {
                            Label = "Tot\r\nAge",
                            Index = curIndex++,
                            Section = 20,
                            Width = 50,
                            ReadOnly = true
                        }
                    );

                    // From here on the columns match the non-ground-call distance block in
                    // settings, but they come after the age columns and the border rule on
                    // Distance differs.
                    ret.Columns.Add(
                        new ColumnMetadata(Azimuth)
                        {
                            Index = curIndex++,
                            Section = 25,
                            Width = 55
                        }
                    );

                    //Distance Target
                    ret.Columns.Add(
                        new ColumnMetadata(DistanceTarget)
                        {
                            ColumnType = ColumnType.CodeButton,
                            ColumnVisibility = ColumnVisibility.Hidden,
                            Index = curIndex++,
                            Section = 25,
                            Width = 50
                        }
                    );

                    //SlopeDistance
                    ret.Columns.Add(
                        new ColumnMetadata(SlopeDistance)
                        {
                            Index = curIndex++,
                            Section = 25,
                            Width = 55,
                            ColumnVisibility = Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Normal
                        }
                    );

                    //Slope
                    ret.Columns.Add(
                        new ColumnMetadata(Slope)
                        {
                            Index = curIndex++,
                            Section = 25,
                            Width = 55,
                            ColumnVisibility =
                                Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Normal
                        }
                    );

                    //Distance
                    ret.Columns.Add(
                        new ColumnMetadata(Distance)
                        {
                            Index = curIndex++,
                            HasRightHandBorder = isGroundCall ? Global.SelectingSiteTreeCandidates == true : true,
                            Label = "Horiz.\r\nDist.",
                            ReadOnly = true,
                            Section = 25,
                            Width = 65
                        }
                    );

                    // The last column in the ground-call path, in section 25. The Math.Max that
                    // follows still records 30, because the age section is 30 and each column
                    // before this point has section 25 or 30, so the first entry of
                    // _LastSectionIndex is 30.
                    ret.Columns.Add(
                        new ColumnMetadata(IsInPlotCode)
                        {
                            ColumnType = ColumnType.Text,
                            Index = curIndex++,
                            Section = 25,
                            Width = 50
                        }
                    );
                }


                //Tree Detail Damage and Loss

                _LastSectionIndex.Add(Math.Max(ret.Columns.Last().Section.Value, sectionNumber));
                // Site-tree viewing and candidate selection hide every loss, damage and grade
                // column but still add them, so indexes and sections stay as they would otherwise
                // be.
                ColumnVisibility hasTDLossDamageVisibility = Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Normal;
                // HasTreeDetailDamageAndLoss controls whether the loss columns exist at all, while
                // hasTDLossDamage (a PSP survey) only changes their shape.
                if (_DataGlobal.SitePurpose.HasTreeDetailDamageAndLoss())
                {
                    // The order within each group is code, from, to, frequency. In the PSP path
                    // the loop keeps only code and from, and the from column carries the border.
                    ControlMetadata[] lossItems = new ControlMetadata[]{
                        TreeLossIndicatorCode0, TreeLossIndicatorFrom0, TreeLossIndicatorTo0, TreeLossIndicatorFrequency0,
                        TreeLossIndicatorCode1, TreeLossIndicatorFrom1, TreeLossIndicatorTo1, TreeLossIndicatorFrequency1,
                        TreeLossIndicatorCode2, TreeLossIndicatorFrom2, TreeLossIndicatorTo2, TreeLossIndicatorFrequency2,
                        TreeLossIndicatorCode3, TreeLossIndicatorFrom3, TreeLossIndicatorTo3, TreeLossIndicatorFrequency3,
                        TreeLossIndicatorCode4, TreeLossIndicatorFrom4, TreeLossIndicatorTo4, TreeLossIndicatorFrequency4
                    };
                    // Position in lossItems. The loop advances it by exactly four per group on
                    // both paths.
                    int itemIndex = 0;
                    // The first loss group's section. Each group adds ten.
                    int lossSection = 1010;
                    // Each pass reads four items (code, from, to, frequency) for one numbered
                    // group, so the array length must stay a multiple of four or the indexing runs
                    // past its end.
                    while (itemIndex < lossItems.Length)
                    {
                        // Code column for the group. The post-increment moves itemIndex on to the
                        // from item.
                        ret.Columns.Add(
                            new ColumnMetadata(lossItems[itemIndex++])
                            {
                                ColumnVisibility = hasTDLossDamageVisibility,
                                Index = curIndex++,
                                Width = 50,
                                Section = lossSection
                            }
                        );
                        // The border follows hasTDLossDamage because in the PSP path this from
                        // column is the group's last.
                        ret.Columns.Add(
                            new ColumnMetadata(lossItems[itemIndex++])
                            {
                                ColumnVisibility = hasTDLossDamageVisibility,
                                Index = curIndex++,
                                Width = 50,
                                Section = lossSection,
                                HasRightHandBorder = hasTDLossDamage
                            }
                        );

                        // When hasTDLossDamage is set, the "to" and "frequency" items are skipped
                        // rather than added, so each group has two columns and the second of them
                        // carries the border; the two increments keep itemIndex aligned with the
                        // next group.
                        if (hasTDLossDamage)
                        {
                            itemIndex++;
                            // Example, PSP: group 0 adds items 0 and 1, skips 2 and 3, and the
                            // next pass starts at item 4. Five groups then give ten loss columns
                            // instead of twenty.
                            itemIndex++;
                        }
                        else
                        {
                            // Example, non-PSP: group 0 adds items 0 to 3 as four columns, all in
                            // section 1010.
                            ret.Columns.Add(
                                new ColumnMetadata(lossItems[itemIndex++])
                                {
                                    ColumnVisibility = hasTDLossDamageVisibility,
                                    Index = curIndex++,
                                    Section = lossSection,
                                    Width = 50
                                }
                            );
                            // The frequency column closes the group, so it always has the
                            // right-hand border.
                            ret.Columns.Add(
                                new ColumnMetadata(lossItems[itemIndex++])
                                {
                                    ColumnVisibility = hasTDLossDamageVisibility,
                                    HasRightHandBorder = true,
                                    Index = curIndex++,
                                    Section = lossSection,
                                    Width = 50
                                }
                            );
                        }
                        
                        // Each group gets its own section, ten apart: five groups give 1010, 1020,
                        // 1030, 1040 and 1050.
                        lossSection += 10;
                    }

                    // The loop has already moved one step past the last group, so subtracting ten
                    // records 1050 as the group end.
                    _LastSectionIndex.Add(lossSection - 10);
                }

                 // Same condition as the loss block, so the loss and damage groups are either both
                 // present or both absent, and _LastSectionIndex then holds 1050 followed by 2050.
                 if (_DataGlobal.SitePurpose.HasTreeDetailDamageAndLoss())
                {
                    // Pairs of agent and severity. Unlike the loss groups, no pair is shortened
                    // for PSP, so this block always gives ten columns.
                    ControlMetadata[] damageItems = new ControlMetadata[]{
                        DamageAgent0,SeverityRatingValue0,
                        DamageAgent1,SeverityRatingValue1,
                        DamageAgent2,SeverityRatingValue2,
                        DamageAgent3,SeverityRatingValue3,
                        DamageAgent4,SeverityRatingValue4
                    };
                    // Position in damageItems. It advances by two per pair.
                    int itemIndex = 0;
                    // The first damage pair's section. Each pair adds ten.
                    int damageSection = 2010;
                    // Each pass reads an agent and its severity, so the array length must stay
                    // even. Five pairs give sections 2010 through 2050.
                    while (itemIndex < damageItems.Length)
                    {
                        // The agent column, 70 wide, is the widest in the damage group.
                        ret.Columns.Add(
                            new ColumnMetadata(damageItems[itemIndex++])
                            {
                                ColumnVisibility = hasTDLossDamageVisibility,
                                Index = curIndex++,
                                Width = 70,
                                Section = damageSection
                            }
                        );

                        // The severity column closes the pair, so it carries the border.
                        ret.Columns.Add(
                            new ColumnMetadata(damageItems[itemIndex++])
                            {
                                ColumnVisibility = hasTDLossDamageVisibility,
                                HasRightHandBorder = true,
                                Index = curIndex++,
                                Section = damageSection,
                                Width = 62
                            }
                        );
                        // After five pairs this leaves damageSection at 2060.
                        damageSection += 10;
                    }

                    // Subtracting ten undoes the final increment, recording 2050.
                    _LastSectionIndex.Add(damageSection - 10);
                }


                //Log Assessment Grades
                if (_DataGlobal.SitePurpose.HasTreeDetailGrades())
                {
                    // Used for the sound column, the last of each log, which also gets the tool.
                    const int logHeaderWidth = 40;
                    // Used for the length column. The grade column is given no Width.
                    const int logWidth = 35;
                    // Grade, length and sound for each of five logs, in that order.
                    ControlMetadata[] gradeItems = new ControlMetadata[]
                    {
                        LogAssessmentGrade0,LogAssessmentLength0,LogAssessmentSound0,
                        LogAssessmentGrade1,LogAssessmentLength1,LogAssessmentSound1,
                        LogAssessmentGrade2,LogAssessmentLength2,LogAssessmentSound2,
                        LogAssessmentGrade3,LogAssessmentLength3,LogAssessmentSound3,
                        LogAssessmentGrade4,LogAssessmentLength4,LogAssessmentSound4
                    };
                    // Advances by three per log.
                    int itemIndex = 0;
                    // The first log's section. Each log adds ten.
                    int gradeSection = 3010;
                    // Only the grade column follows this visibility; the length and sound columns
                    // keep the loss and damage visibility, so they still show when the site visit
                    // does not require grades.
                    ColumnVisibility hasGradesVisibility = hasTDLossDamageVisibility;
               
                    //Hide the grades when the Site Visit does not require them
                    if (hasGradesVisibility != ColumnVisibility.Hidden && Global.SiteVisit != null && !Global.SiteVisit.CallGradesAreRequired)
                        hasGradesVisibility = ColumnVisibility.Hidden;


                    // Each pass reads grade, length and sound for one log, so the array length
                    // must stay a multiple of three. Five logs give sections 3010 through 3050,
                    // and 3050 is recorded below.
                    while (itemIndex < gradeItems.Length)
                    {
                        // The grade column is the only one that uses hasGradesVisibility.
                        ret.Columns.Add(
                            new ColumnMetadata(gradeItems[itemIndex++])
                            {
                                ColumnVisibility = hasGradesVisibility,
                                Index = curIndex++,
                                Section = gradeSection
                            }
                        );

                        // The length column follows hasTDLossDamageVisibility.
                        ret.Columns.Add(
                            new ColumnMetadata(gradeItems[itemIndex++])
                            {
                                ColumnVisibility = hasTDLossDamageVisibility,
                                Index = curIndex++,
                                Section = gradeSection,
                                Width = logWidth
                            }
                        );

                        // The sound column closes the log with the border and the tool.
                        ret.Columns.Add(
                            new ColumnMetadata(gradeItems[itemIndex++])
                            {
                                ColumnVisibility = hasTDLossDamageVisibility,
                                HasRightHandBorder = true,
                                HasTool = true,
                                Index = curIndex++,
                                Section = gradeSection,
                                Width = logHeaderWidth
                            }
                        );
                        // After five logs this leaves gradeSection at 3060.
                        gradeSection += 10;
                    }
                    // Subtracting ten records 3050 as the end of the grade group.
                    _LastSectionIndex.Add(gradeSection - 10);
                }

                // Example: a non-PSP, non-ground-call survey with loss, damage and grades leaves
                // _LastSectionIndex as [30, 1050, 2050, 3050]. With none of those groups it is
                // just [30].
                return ret;
            }
        }


        #endregion

        /// <summary>
        /// Example with [30, 1050, 2050, 3050]: 1025 gives last section 1050 at position 1, so it
        /// returns 0. 2030 gives 2050 at position 2 and returns 30. 3010 gives 3050 at position 3
        /// and returns 1050.
        /// </summary>
        public int FirstSectionInGroup( int curSection)
        {
            // Throws in the same cases as LastSectionInGroup, including before the grid has been
            // built.
            int lastsection = LastSectionInGroup(curSection);
            // The value came from the list itself, so IndexOf finds it and does not return -1
            // here.
            int idx = _LastSectionIndex.IndexOf(lastsection);
            // When the group's last section is the first or second entry in the list, returns 0;
            // otherwise returns the entry two places before it. Section numbers are not fixed per
            // group, so an entry can repeat, and IndexOf returns its first position.
            if(idx <= 1)
                return 0;
            // With [30, 1050, 2050], the damage group at position 2 returns entry 0, which is 30.
            return _LastSectionIndex[idx-2];
        }
        
        /// <summary>
        /// Example with [30, 1050, 2050, 3050]: section 5 maps to 30 and 2010 maps to 2050, while
        /// 3060 finds no entry and First throws.
        /// </summary>
        public int LastSectionInGroup( int curSection)
        {
            // Returns the first recorded group end at or past the given section, so 1025 maps to
            // the loss group end 1050 when loss columns are present. First throws if no entry is
            // that large, including when the list is empty because the grid has not been built
            // yet.
            return _LastSectionIndex.First(i=>i>=curSection);
        }

        #region Constructor
        /// <summary>
        /// Sets the window texts only. _LastSectionIndex stays empty until TreeDetailsListGrid is
        /// read.
        /// </summary>
        public TreeDetailsListViewMetadata()
        {
            Label = "Tree Details";
            // Tag and the tooltip both copy the label "Tree Details".
            Tag = Label;
            ToolTip = new TextToolTip(Label);

            SaveMsg = "Saving tree details...";
            ErrorMsg = "Unable to save tree details.";
        }
        #endregion

        /// <summary>
        /// Matches the grid's walk column, which is also hidden in site-tree view.
        /// </summary>
        public override ButtonMetadata WalkthroughCode
        {
            get
            {
                // The base button is changed in place and returned.
                ButtonMetadata ret = base.WalkthroughCode;
                if (Global.OnlyShowSiteTrees || Global.SelectingSiteTreeCandidates)
                {
                    // The filter is cleared so that it cannot make the button visible again after
                    // IsVisible is set to false.
                    ret.VisibilityFilter = null;
                    ret.IsVisible = false;
                }
                // The section is set in every mode, including when the button is hidden.
                ret.Section = 5;
                return ret;
            }
        }
    }
}
