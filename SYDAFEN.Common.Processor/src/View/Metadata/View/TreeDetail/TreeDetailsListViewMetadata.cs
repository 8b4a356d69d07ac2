/*
 * Describes the tree-details list grid. It sets the caption and save messages, overrides a few
 * inherited fields, and lays out every column. Which columns exist, and their visibility,
 * read-only state and borders, depend on the site purpose in _DataGlobal and the site-tree flags
 * in _Global. The TreeDetailsListGrid getter builds a new GridMetadata on every read, numbers
 * columns in the order they are added and gives each a Section number. While it builds, it also
 * rewrites _LastSectionIndex with the closing section of each column group it emits.
 * FirstSectionInGroup and LastSectionInGroup therefore only give useful answers after the grid has
 * been read, and they follow the flags as they stood at that read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;


namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    /// <summary>
    /// Specializes the inherited tree-detail field metadata for a list grid. The overrides below
    /// adjust the section and visibility of inherited fields, and the grid property assembles those
    /// fields into columns.
    /// </summary>
    public class TreeDetailsListViewMetadata : TreeDetailsViewMetadata
    {
        /// <summary>
        /// Ascending list of the last section number of each column group, rebuilt by the
        /// TreeDetailsListGrid getter. With every optional group present it holds 30, 1050, 2050,
        /// 3050. A group that the site purpose leaves out adds no entry. The list is public and
        /// mutable, so anything that clears or edits it changes what the section lookups below
        /// return.
        /// </summary>
        public readonly List<int> _LastSectionIndex = new List<int>();

        /// <summary>
        /// Label doubles as the Tag and the tooltip text, so changing the caption changes all
        /// three.
        /// </summary>
        public TreeDetailsListViewMetadata()
        {
            Label = "Tree Details";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving tree details...";
            ErrorMsg = "Unable to save tree details.";
        }
        
        /// <summary>
        /// Places the comments field in section 5, alongside the residual and walkthrough codes.
        /// </summary>
        public override ControlMetadata Comments
        {
            get
            {
                var owner = base.Comments;
                owner.Section = 5;
                return owner;
            }
        }
            
        /// <summary>
        /// Renames the button and places it in section 5. It is hidden while only site trees are
        /// shown or site-tree candidates are being selected; these are the same two flags that stop
        /// the grid from adding and deleting rows.
        /// </summary>
        public override ButtonMetadata ResidualCode
        {
            get
            {
                var owner = base.ResidualCode;
                owner.Label = "Res: F11";
                owner.Section = 5;
                owner.IsVisible = !(_Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates);
                return owner;
            }
        }

        /// <summary>
        /// Each read builds a fresh GridMetadata and resets _LastSectionIndex. Two reads under
        /// different flags therefore give different layouts, and the section lookups follow the
        /// latest read.
        /// </summary>
        public virtual GridMetadata TreeDetailsListGrid
        {
            get
            {
                    // Running column position. Each column takes the next value when it is added,
                    // so a column skipped by a condition leaves no gap and every later column
                    // moves one place left. For example, with ShowTreesForAllPlots off, the tree
                    // number column gets index 0 rather than 1.
                    var index = 0;

                    // Rows can be added or deleted only outside the two site-tree modes. The grid
                    // is read-only when trees for all plots or only site trees are shown.
                    // Selecting site-tree candidates overrides this and keeps the grid editable.
                    var grid = new GridMetadata
                    {
                        AllowNewRows = !(_Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates),
                        AllowDeleteRows = !(_Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates),
                        Name = "Tree Details",
                        ReadOnly = (_Global.ShowTreesForAllPlots || _Global.OnlyShowSiteTrees) && !_Global.SelectingSiteTreeCandidates,
                        Section =  1
                    };

                    // Cleared before any group boundary is recorded, so repeated reads do not
                    // append duplicate boundaries.
                    _LastSectionIndex.Clear();
                    // Both flags are computed once and reused. The location block further down
                    // repeats the ground-call test directly on SitePurpose. Because it is the same
                    // test, exactly one of the two places that add the azimuth-to-distance columns
                    // runs.
                    var isPspSite = (_DataGlobal.SitePurpose).IsPsp();
                    var isGroundCallSite = (_DataGlobal.SitePurpose).IsGroundCall();

                    // The plot measurement type column appears only when trees from all plots are
                    // listed together. It is then frozen and placed first.
                    if(_Global.ShowTreesForAllPlots)
                    {
                        grid.Columns.Add(new ColumnMetadata(PlotMeasurementTypeName)
                        {
                            Alignment = HorizontalAlignment.Center,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = index++,
                            Width = 54
                        });
                    }

                    // Tree number is always present and frozen, labelled Tree.
                    grid.Columns.Add(new ColumnMetadata(Number)
                    {
                        Alignment = HorizontalAlignment.Right,
                         ColumnVisibility = ColumnVisibility.Frozen,
                        Index = index++,
                        Label = "Tree",
                        Width = 45
                    });

                    // Tag sector and quadrant visibility follow the field's own IsVisible.
                    // Comparing with true treats a null IsVisible as hidden.
                    grid.Columns.Add(new ColumnMetadata(TaggingSectorNumber)
                    {
                        ColumnVisibility = TaggingSectorNumber.IsVisible == true ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Alignment = HorizontalAlignment.Center, FirstSectionFirstFocus = true, Index = index++, Label = "Tag\r\nSect.", Width = 50
                    });
                    
                    grid.Columns.Add(new ColumnMetadata(Quadrant)
                    {
                        Alignment = HorizontalAlignment.Center,
                        ColumnVisibility = Quadrant.IsVisible == true ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Width = 80,
                        Index = index++,                        
                    });
                    
                    // Sample type is shown only in the two site-tree modes, which is the reverse
                    // of the diameter and height source columns below.
                    grid.Columns.Add(new ColumnMetadata(TreeSiteTypes)
                    {
                        Alignment = HorizontalAlignment.Center,
                        ColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Index = index++,
                        Section = 1, Label = "Sample\r\nType.", Width = 60
                    });

                    // Species is always frozen and, like the tag sector column, is marked as the
                    // first focus of the first section.
                    grid.Columns.Add(new ColumnMetadata(Species)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        FirstSectionFirstFocus = true,
                        Index = index++,
                        Label = "SPP", Width = 57
                    });

                    // Layer is shown only on ground-call sites.
                    grid.Columns.Add(new ColumnMetadata(Layer)
                    {
                        ColumnVisibility = isGroundCallSite ? ColumnVisibility.Normal : ColumnVisibility.Hidden,
                        Index = index++,
                        Section = 1, 
                        Width = 46
                    });
                    
                    // The stance button is hidden on ground-call sites. When only site trees are
                    // shown, it is also hidden on any site whose purpose fails IsVri.
                    grid.Columns.Add(new ColumnMetadata(TreeExtantStance)
                    {
                        ColumnType = ColumnType.TreeStanceButton, 
                        ColumnVisibility = isGroundCallSite || (_Global.OnlyShowSiteTrees && !(_DataGlobal.SitePurpose).IsVri() )? ColumnVisibility.Hidden : ColumnVisibility.Normal,
                        Index = index++, Label = "L/D\r\nS/F", Width = 46
                    });

                    grid.Columns.Add(new ColumnMetadata(Diameter)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = index++, Width = 63
                    });
                    
                    // Diameter and height source buttons are hidden in both site-tree modes.
                    // Otherwise diameter source has normal visibility and height source is frozen.
                    grid.Columns.Add(new ColumnMetadata(DiameterSource)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Normal,
                        Index = index++, Width = 40, Alignment = HorizontalAlignment.Center
                    });

                    // Total height gets a right border only in the normal view on non-ground-call
                    // sites. In the site-tree modes, the height source column next to it is
                    // hidden.
                    grid.Columns.Add(new ColumnMetadata(TotalHeight)
                    {
                        Index = index++,
                        Width = 51,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        HasRightHandBorder =  !_Global.SelectingSiteTreeCandidates && !_Global.OnlyShowSiteTrees && !isGroundCallSite
                    });
                    
                    grid.Columns.Add(new ColumnMetadata(HeightSource)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Frozen,
                        Index = index++, Width = 40, Alignment = HorizontalAlignment.Center
                    });
                    // The top-height and leading-species buttons need a site purpose that is PSP
                    // or CMI, and appear only while site-tree candidates are being selected. The
                    // property pattern makes a null SitePurpose give false before IsPsp or IsCmi
                    // is called.
                    var hasValidPspSite = _DataGlobal.SitePurpose is { } && (_DataGlobal.SitePurpose.IsPsp() || _DataGlobal.SitePurpose.IsCmi()) &&
                                          Global.SelectingSiteTreeCandidates;
                    
                    grid.Columns.Add(new ColumnMetadata(SetTopHeightTree)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = hasValidPspSite ? ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        Index = index++, Width = 55
                    });

                    grid.Columns.Add(new ColumnMetadata(SetLeadingSpeciesType)
                    {
                        ColumnType = ColumnType.CodeButton,
                       ColumnVisibility = hasValidPspSite ? ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        Index = index++, Width = 55
                    });
                    
                    // Crown class keeps normal visibility in every mode and site purpose.
                    grid.Columns.Add(new ColumnMetadata(CrownClass)
                    {
                        ColumnType = ColumnType.CodeButton,
                        Index = index++, Width = 33, Alignment = HorizontalAlignment.Center, ColumnVisibility = ColumnVisibility.Normal
                    });

                    // Height to live crown is hidden in both site-tree modes, on ground-call
                    // sites, and for the C and PSP purposes. Here the purposes are compared by
                    // exact value rather than through IsPsp.
                    grid.Columns.Add(new ColumnMetadata(HeightToLiveCrown)
                    {
                        Index = index++,
                        Label = "Ht.\r\nLC",
                        Width = 36,
                        ColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates || _DataGlobal.SitePurpose == SitePurpose.C ||
                                           _DataGlobal.SitePurpose == SitePurpose.PSP || isGroundCallSite ? ColumnVisibility.Hidden : ColumnVisibility.Frozen
                    });

                    grid.Columns.Add(new ColumnMetadata(IsBrokenTop)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates || isGroundCallSite ? ColumnVisibility.Hidden : ColumnVisibility.Frozen,
                        Index = index++, Label = "Brkn\r\nTop", Width = 55
                    });
                    
                    // Built from the ResidualCode override above. This column's own visibility
                    // test hides it on ground-call sites as well as in the two site-tree modes.
                    grid.Columns.Add(new ColumnMetadata(ResidualCode)
                    {
                        ColumnType = ColumnType.CodeButton,
                        Index = index++, Label = "Res.", Width = 45, 
                        ColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates || isGroundCallSite ?  ColumnVisibility.Hidden : ColumnVisibility.Frozen
                    });

                    // Walkthrough is frozen for purposes passing IsNfi, IsCmi or IsEarlyYsm. It is
                    // hidden when only site trees are shown or when the purpose equals PSP.
                    grid.Columns.Add(new ColumnMetadata(WalkthroughCode)
                    {
                        ColumnType = ColumnType.CodeButton,
                        Index = index++, Label = "Walk", Width = 45,  ColumnVisibility = (_DataGlobal.SitePurpose.IsNfi() || _DataGlobal.SitePurpose.IsCmi()  ||_DataGlobal.SitePurpose.IsEarlyYsm()) && !_Global.OnlyShowSiteTrees && _DataGlobal.SitePurpose != SitePurpose.PSP ? ColumnVisibility.Frozen : ColumnVisibility.Hidden
                    });
                    // Planted is a code button for purpose R and plain text for the other purposes
                    // that use the flag. It sits in section 5 rather than the grid's section 1.
                    if (!_Global.OnlyShowSiteTrees && _DataGlobal.SitePurpose.UsesPlantedTreeFlag())
                    {
                        grid.Columns.Add(new ColumnMetadata(IsPlanted)
                        {
                            Alignment = HorizontalAlignment.Center,
                            ColumnType =  _DataGlobal.SitePurpose == SitePurpose.R ? ColumnType.CodeButton : ColumnType.Text,
                            ColumnVisibility = ColumnVisibility.Normal,
                            Index = index++,
                            Label = "Planted",
                            Width = 55
                            , Section = 5
                        });
                    }
                    
                    // Bark, crown and wood condition are created on every site, but they are
                    // frozen only when IsNfi holds and hidden otherwise. All three belong to
                    // section 25.
                    grid.Columns.Add(new ColumnMetadata(BarkRetention)
                    {
                        Index = index++, Section = 25, Width = 55,
                        ColumnVisibility = _DataGlobal.SitePurpose.IsNfi() ?  ColumnVisibility.Frozen : ColumnVisibility.Hidden
                    });
                    
                    grid.Columns.Add(new ColumnMetadata(CrownCondition)
                    {
                        Index = index++, Section = 25, Width = 55,
                        ColumnVisibility = _DataGlobal.SitePurpose.IsNfi() ?  ColumnVisibility.Frozen : ColumnVisibility.Hidden
                    });
                    
                    grid.Columns.Add(new ColumnMetadata(WoodCondition)
                    {
                        Index = index++, Section = 25, Width = 55,
                        ColumnVisibility = _DataGlobal.SitePurpose.IsNfi() ?  ColumnVisibility.Frozen : ColumnVisibility.Hidden
                    });

                    // The five location columns are built once here but get their Index only when
                    // added. They land after wood condition on most sites and after the age
                    // columns on ground-call sites. Distance target is always hidden.
                    var azimuth = new ColumnMetadata(Azimuth)
                    {
                        Section = 25,  Width = 55
                    };
                    
                    var distanceTarget = new ColumnMetadata(DistanceTarget)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = ColumnVisibility.Hidden, 
                        Section = 25,
                        Width = 50
                    };

                    var slopeDistance = new ColumnMetadata(SlopeDistance)  
                    { 
                        Section = 25,  
                        Width = 55,  
                        ColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Frozen
                    };

                    var slope = new ColumnMetadata(Slope) 
                    { 
                        Section =  25,
                        Width = 55,
                        ColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Frozen
                    };

                    // Horizontal distance is always read-only. On ground-call sites it has a right
                    // border only while candidates are being selected.
                    var distance = new ColumnMetadata(Distance)
                    {
                        HasRightHandBorder = !isGroundCallSite || _Global.SelectingSiteTreeCandidates,
                        Label = "Horiz.\r\nDist.",
                        ReadOnly = true,
                        Section = 25, 
                        Width = 65
                    };
                    
                    // Normal placement of the location columns. The ground-call branch below adds
                    // the same objects later instead; the two tests are complementary, so each
                    // object is added once.
                    if (!_DataGlobal.SitePurpose.IsGroundCall())
                    {
                        azimuth.Index = index++;
                        grid.Columns.Add(azimuth);
                        distanceTarget.Index = index++;
                        grid.Columns.Add(distanceTarget);
                        slopeDistance.Index = index++;
                        grid.Columns.Add(slopeDistance);
                        slope.Index = index++;
                        grid.Columns.Add(slope);
                        distance.Index = index++;
                        grid.Columns.Add(distance);
                    }

                    // Near tree number is added only when isPspSite holds, right after the
                    // location columns.
                    if (isPspSite)
                    {
                        grid.Columns.Add(new ColumnMetadata(NearTreeNumber)
                        {
                            Alignment = HorizontalAlignment.Right,
                            Index = index++,
                            Label = "Near\r\nTree#",
                            Section = 25,
                            Width = 45
                        });
                    }
                    
                    
                    // Closes the section-25 block with a border. IsVisible is read with .Value, so
                    // a null IsVisible throws InvalidOperationException here instead of hiding the
                    // column as the tag sector and quadrant columns do.
                    grid.Columns.Add(new ColumnMetadata(MeasurementAnomaly)
                    {
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = MeasurementAnomaly.IsVisible.Value ? ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        HasRightHandBorder = true,
                        Index = index++, Section = 25, Width = 50
                    });
                    
                    // The age columns share section 30. The same number is used as the floor when
                    // the base group's boundary is recorded below.
                    var curSection = 30;
                                
                    // Measure code and office age show on ground-call sites or when only site
                    // trees are shown. Field age shows only when only site trees are shown.
                    grid.Columns.Add(new ColumnMetadata(AgeMeasure)
                    {
                        Label = "Msr\r\nCode",
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = isGroundCallSite || _Global.OnlyShowSiteTrees ?  ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        Index = index++, Section = curSection, Width = 55
                    });
                    
                    grid.Columns.Add(new ColumnMetadata(BoringAge)
                    {
                        ColumnVisibility = _Global.OnlyShowSiteTrees ?  ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        Label = "Field\r\nAge",
                        Index = index++,
                        Section = curSection,
                        Width = 65
                    });
                    
                    // Missed years appears at most once. On other sites it is added here in
                    // section 30; on ground-call sites it is added in the block below with a
                    // shorter label, a wider column and section 25.
                    if (!isGroundCallSite)
                    {
                        grid.Columns.Add(new ColumnMetadata(AgeCoreMissedYears)
                        {
                            ColumnVisibility = _Global.OnlyShowSiteTrees ?  ColumnVisibility.Frozen : ColumnVisibility.Hidden,

                            Label = "Missed\r\nYears", Width = 70, Index = index++, Section = curSection
                        });
                    }

                    grid.Columns.Add(new ColumnMetadata(MicroscopeAge)
                    {
                        ColumnVisibility = isGroundCallSite || _Global.OnlyShowSiteTrees  ? ColumnVisibility.Frozen : ColumnVisibility.Hidden,
                        Label = "Office\r\nAge", Index = index++, Section = curSection, Width = 65
                    });
                    
                    // The three suitability flags are added only in the site-tree-only view, and
                    // as section-30 columns they end the base group there.
                    if (_Global.OnlyShowSiteTrees)
                    {
                        grid.Columns.Add(new ColumnMetadata(IsSuitableForHeight)
                        {
                            Label = "Suit\r\nHt",
                            Index = index++, Section = curSection, Width = 60
                        });
                        
                        grid.Columns.Add(new ColumnMetadata(IsSuitableForAge)
                        {
                            Label = "Suit\r\nAge",
                            Index = index++, Section = curSection, Width = 60
                        });
                        
                        grid.Columns.Add(new ColumnMetadata(IsSuitableForSite)
                        {
                            Label = "Suit\r\nSI",
                            Index = index++, Section = curSection, Width = 60
                        });
                    }
                    
                    // Ground-call sites get missed years, the prorating and correction columns and
                    // total age, then the location columns, and finish with the in-plot code. The
                    // correction and total age columns are read-only, and total age carries
                    // section 20.
                    if (isGroundCallSite)
                    {
                        grid.Columns.Add(new ColumnMetadata(AgeCoreMissedYears)
                        {
                            Label = "Missed\r\nYrs",
                            Index = index++,
                            Section = 25,
                            Width = 75
                        });

                        grid.Columns.Add(new ColumnMetadata(ProratedLength)
                        {
                            Label = "Pro\r\nLen",
                            Index = index++,
                            Section = 25,
                            Width = 50
                        });

                        grid.Columns.Add(new ColumnMetadata(ProratedRingCount)
                        {
                            Label = "Pro\r\nCount",
                            Index = index++,
                            Section = 25,
                            Width = 55
                        });
                        
                        grid.Columns.Add(new ColumnMetadata(AgeCorrection)
                        {
                            Label = "Yrs to\r\nBH Corr",
                            Index = index++,
                            Section = 25,
                            Width = 70,
                            ReadOnly = true
                        });

                        grid.Columns.Add(new ColumnMetadata(TotalAge)
                        {
                            Label = "Tot\r\nAge",
                            Index = index++,
                            Section = 20,
                            Width = 50,
                            ReadOnly = true
                        });

                        // These are the same five objects as in the non-ground-call branch.
                        // Assigning Index here places them after total age.
                        azimuth.Index = index++;
                        grid.Columns.Add(azimuth);
                        distanceTarget.Index = index++;
                        grid.Columns.Add(distanceTarget);
                        slopeDistance.Index = index++;
                        grid.Columns.Add(slopeDistance);
                        slope.Index = index++;
                        grid.Columns.Add(slope);
                        distance.Index = index++;
                        grid.Columns.Add(distance);

                        // Ends the ground-call layout. As the last column, its section 25 feeds
                        // the boundary recorded next.
                        grid.Columns.Add(new ColumnMetadata(IsInPlotCode)
                        {
                            ColumnType = ColumnType.Text,
                            Index = index++,
                            Section = 25,
                            Width = 50
                        });
                    }

                    // Records where the base group ends: the larger of the section of whatever
                    // column was added last and the age section. That column must have a Section
                    // set, or .Value throws. On ground-call sites the last column is 25
                    // (IsInPlotCode), so the age section 30 is used. Otherwise it is 30 as well.
                    _LastSectionIndex.Add(Math.Max(grid.Columns.Last().Section.Value, curSection));
                    
                    // One visibility shared by the loss, damage and grade groups: hidden in either
                    // site-tree mode, frozen otherwise.
                    var lossIndicatorColumnVisibility = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates ? ColumnVisibility.Hidden : ColumnVisibility.Frozen;
                    // Each set of four fields (code, from, to, frequency) forms one section, from
                    // 1010 upward. The array must hold a multiple of four entries, because each
                    // pass of the loop uses four positions even when it adds only two columns.
                    if (_DataGlobal.SitePurpose.HasTreeDetailDamageAndLoss())
                    {
                        var lossIndicatorControlMetadata = new[]
                        {
                            TreeLossIndicatorCode0,TreeLossIndicatorFrom0,TreeLossIndicatorTo0,TreeLossIndicatorFrequency0,
                            TreeLossIndicatorCode1,TreeLossIndicatorFrom1,TreeLossIndicatorTo1,TreeLossIndicatorFrequency1,
                            TreeLossIndicatorCode2,TreeLossIndicatorFrom2,TreeLossIndicatorTo2,TreeLossIndicatorFrequency2,
                            TreeLossIndicatorCode3,TreeLossIndicatorFrom3,TreeLossIndicatorTo3,TreeLossIndicatorFrequency3,
                            TreeLossIndicatorCode4,TreeLossIndicatorFrom4,TreeLossIndicatorTo4,TreeLossIndicatorFrequency4
                        };

                        var i = 0;
                        var section = 1010;
                        while (i < lossIndicatorControlMetadata.Length)
                        {
                            grid.Columns.Add(new ColumnMetadata(lossIndicatorControlMetadata[i++])
                            {
                                ColumnVisibility = lossIndicatorColumnVisibility,
                                Index = index++,
                                Width = 50,
                                Section = section
                            });
                            // The second field of each set gets the closing border on PSP sites,
                            // where the set stops after two columns.
                            grid.Columns.Add(new ColumnMetadata(lossIndicatorControlMetadata[i++])
                            {
                                ColumnVisibility = lossIndicatorColumnVisibility,
                                Index = index++,
                                Width = 50,
                                Section = section,
                                HasRightHandBorder = isPspSite
                            });
                            
                            // On PSP sites the to and frequency fields are stepped over without
                            // being added, so they take no index; the section still advances once
                            // per set. Other sites add both fields and border the frequency
                            // column.
                            if (isPspSite)
                            {
                                i++;
                                i++;
                            }
                            else
                            {
                                grid.Columns.Add(new ColumnMetadata(lossIndicatorControlMetadata[i++])
                                {
                                    ColumnVisibility = lossIndicatorColumnVisibility,
                                    Index = index++,
                                    Section = section,
                                    Width = 50
                                });
                                grid.Columns.Add(new ColumnMetadata(lossIndicatorControlMetadata[i++])
                                {
                                    ColumnVisibility = lossIndicatorColumnVisibility,
                                    HasRightHandBorder = true,
                                    Index = index++,
                                    Section = section,
                                    Width = 50
                                });
                            }
                            
                            // Five sets give sections 1010 to 1050. After the last pass, section
                            // is 1060, hence the minus ten below.
                            section += 10;
                        }

                        // Records 1050 as the end of the loss-indicator group.
                        _LastSectionIndex.Add(section - 10);
                    }

                    // Damage agents and severities are read in pairs: five pairs for sections 2010
                    // to 2050, each closed by a bordered severity column. This group also uses the
                    // loss-indicator visibility.
                    if (_DataGlobal.SitePurpose.HasTreeDetailDamageAndLoss())
                    {
                        var damageControlMetadata = new[]
                        {
                            DamageAgent0,SeverityRatingValue0,
                            DamageAgent1,SeverityRatingValue1,
                            DamageAgent2,SeverityRatingValue2,
                            DamageAgent3,SeverityRatingValue3,
                            DamageAgent4,SeverityRatingValue4,
                        };
                        
                        var i = 0;
                        var section = 2010;
                        while (i < damageControlMetadata.Length)
                        {

                            grid.Columns.Add(new ColumnMetadata(damageControlMetadata[i++])
                            {
                                ColumnVisibility = lossIndicatorColumnVisibility,
                                Index = index++,
                                Width = 70,
                                Section = section
                            });
                            grid.Columns.Add(new ColumnMetadata(damageControlMetadata[i++])
                            {
                                ColumnVisibility = lossIndicatorColumnVisibility,
                                HasRightHandBorder = true,
                                Index = index++,
                                Section = section,
                                Width = 62
                            });
                            
                            section += 10;
                        }

                        // Records 2050 as the end of the damage group.
                        _LastSectionIndex.Add(section - 10);
                    }
                    
                    // Log assessments come in triples of grade, length and sound, one section each
                    // from 3010 to 3050. The sound column is bordered and marked HasTool.
                    if (_DataGlobal.SitePurpose.HasTreeDetailGrades())
                    {
                        // gradeAndSoundWidth is applied to the length column and toolWidth to the
                        // sound column. The grade column keeps ColumnMetadata's default width.
                        const int toolWidth = 40;
                        const int gradeAndSoundWidth = 35;
                        var section = 3010;

                        var logAssessmentControlMetadata = new[]
                        {
                            LogAssessmentGrade0,LogAssessmentLength0,LogAssessmentSound0,
                            LogAssessmentGrade1,LogAssessmentLength1,LogAssessmentSound1,
                            LogAssessmentGrade2,LogAssessmentLength2,LogAssessmentSound2,
                            LogAssessmentGrade3,LogAssessmentLength3,LogAssessmentSound3,
                            LogAssessmentGrade4,LogAssessmentLength4,LogAssessmentSound4
                        };

                        var i = 0;
                        
                        // Only the grade columns use this copy. When a site visit is loaded and
                        // call grades are not required, grades are hidden while length and sound
                        // keep the shared visibility. With no site visit, grades follow the shared
                        // value.
                        var lossIndicatorVisibility = lossIndicatorColumnVisibility;
                        if(lossIndicatorVisibility!=ColumnVisibility.Hidden
                           &&_Global.SiteVisit!=null
                           &&!_Global.SiteVisit.CallGradesAreRequired)
                        {
                            lossIndicatorVisibility = ColumnVisibility.Hidden;
                        }

                        while (i < logAssessmentControlMetadata.Length)
                        {
                            grid.Columns.Add(new ColumnMetadata(logAssessmentControlMetadata[i++])
                            {
                                ColumnVisibility = lossIndicatorVisibility,
                                Index = index++,
                                Section = section
                            });
                            grid.Columns.Add(new ColumnMetadata(logAssessmentControlMetadata[i++])
                            {
                                ColumnVisibility = lossIndicatorColumnVisibility,
                                Index = index++,
                                Section = section,
                                Width = gradeAndSoundWidth
                            });
                            grid.Columns.Add(new ColumnMetadata(logAssessmentControlMetadata[i++])
                            {
                                ColumnVisibility = lossIndicatorColumnVisibility,
                                HasRightHandBorder = true,
                                HasTool = true,
                                Index = index++,
                                Section = section,
                                Width = toolWidth
                            });
                            
                            section += 10;
                        }

                        // Records 3050 as the end of the grade group.
                        _LastSectionIndex.Add(section - 10);
                    }

                    return grid;
            }
        }

        /// <summary>
        /// Returns the boundary two positions before the group holding curSection, or 0 when that
        /// group is the first or second recorded. With the full list 30, 1050, 2050, 3050:
        /// curSection 2020 maps to 2050 at position 2 and returns 30, 3020 returns 1050, and 1020
        /// and 20 both return 0. It throws under the same conditions as LastSectionInGroup.
        /// </summary>
        public int FirstSectionInGroup(int curSection)
        {
            var thisSection = LastSectionInGroup(curSection);
            // Boundaries recorded by the builder are distinct and ascending, so IndexOf finds the
            // same position that First matched.
            var indexOfNext = _LastSectionIndex.IndexOf(thisSection);

            if(indexOfNext <= 1)
                return 0;

            return _LastSectionIndex[indexOfNext - 2];
        }

        /// <summary>
        /// Picks the first recorded boundary at or above curSection, relying on the list being
        /// ascending: 1020 gives 1050 and 30 gives 30. First throws InvalidOperationException when
        /// the list is empty, as before the grid has been read, or when curSection is past the last
        /// boundary, such as 3060 with the full list.
        /// </summary>
        public int LastSectionInGroup(int curSection) => _LastSectionIndex.First(i => i >= curSection);

        public override ButtonMetadata WalkthroughCode
        {
            get
            {
                var owner = base.WalkthroughCode;

                // In the site-tree modes the walkthrough field is forced hidden and its
                // VisibilityFilter cleared. It is placed in section 5 in every mode.
                if(_Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates)
                {
                  owner.VisibilityFilter = null;
                  owner.IsVisible = false;
                }
                owner.Section = 5;

                return owner;
            }
        }

    }
}
