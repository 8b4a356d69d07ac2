/*
 * Describes how each input on the tree-detail form is bound, labelled, sized, grouped and shown.
 * Most getters take a field descriptor from ClassMetadata, fill in display settings, register the
 * item with AddNamePropertyMapping and return it. A few label-only items, summaries and the
 * site-types button skip the descriptor, the mapping or both. Settings that vary are read at call
 * time from _DataGlobal.SitePurpose and the site-tree flags, so one purpose check can switch a
 * label, a tooltip, a toggle or visibility. Repeated columns for damage agents, log assessments,
 * severity ratings and loss indicators come in families indexed 0 to 4, and the three grids come
 * from separate view metadata classes created on demand.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using Vm = SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    /// <summary>
    /// Field metadata for the tree-detail form. Every getter builds a new ControlMetadata or
    /// ButtonMetadata on each read, so a getter's result reflects the current site purpose and
    /// selection flags at the moment it is read. Values set on a returned item do not persist to
    /// the next read.
    /// </summary>
    public class TreeDetailsViewMetadata : ClassViewMetadata<TreeDetailVmMetadata>
    {
        /// <summary>
        /// Label is assigned first because Tag and the tooltip both reuse it, so editing that one
        /// string changes Label, Tag and the tooltip text together. SaveMsg and ErrorMsg hold the
        /// texts for a save in progress and for a failed save.
        /// </summary>
        public TreeDetailsViewMetadata()
        {
            Label = "Tree Details";
            Tag = Label;
            ToolTip = new TextToolTip(Label);

            SaveMsg = "Saving Tree Details...";
            ErrorMsg = "Unable to save Tree Details.";
        }

        #region Properties

        /// <summary>
        /// Age fields carry Section 30. This one sets no Label, and its visibility is governed by
        /// the AllIncludeQa filter instead of an IsVisible flag.
        /// </summary>
        public ControlMetadata AgeCoreMissedYears
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.AgeCoreMissedYears)
                {
                    Section = 30,
                    VisibilityFilter = SiteVisitFilter.AllIncludeQa
                };
                // Registers the item's name and property with the base class. Getters that skip
                // this call, such as CtrlA or TotalExposedBark, return items with no such entry.
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Companion to AgeCoreMissedYears, with the same section and filter but bound to its own
        /// ClassMetadata field.
        /// </summary>
        public ControlMetadata AgeCoreMissedYearsLab
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.AgeCoreMissedYearsLab)
                {
                    Section = 30,
                    VisibilityFilter = SiteVisitFilter.AllIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata AgeCorrection
        {
            get
            {
                // The label switches on IsPsp(). A PSP purpose reads "Age Corr.", and whenever
                // IsPsp() returns false it reads "Direct AgeCorr". HasTool is set to false
                // explicitly, as it also is on Slope and SlopeDistance.
                var item = new ControlMetadata(ClassMetadata.AgeCorrection)
                {
                    Label = _DataGlobal.SitePurpose.IsPsp() ? "Age Corr." : "Direct AgeCorr",
                    Section = 30,
                    MaxLen = 3,
                    HasTool = false,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata AgeMeasure
        {
            get
            {
                // IsToggle follows IsGroundCall(), so the button is a toggle only under a
                // ground-call purpose. For any other purpose the returned item has IsToggle false.
                var item = new ButtonMetadata(ClassMetadata.AgeMeasure)
                {
                    IsToggle = _DataGlobal.SitePurpose.IsGroundCall(),
                    Label = "Measure Code",
                    Section = 15,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata AgeMeasurementHeight
        {
            get
            {
                // F1 is the standard one-decimal .NET numeric format, so a stored 12.34 would
                // display as 12.3. Section 15 places the bored height with the other boring
                // measurements.
                var item = new ControlMetadata(ClassMetadata.AgeMeasurementHeight)
                {
                    Format = "F1",
                    Label = "Bored Height",
                    MaxLen = 5,
                    Section = 15,
                    ToolTip = new TextToolTip("Enter the height the core was bored.")
                };
                // This getter uses the two-argument overload with the item's Name and Property,
                // unlike the single-item overload used elsewhere.
                AddNamePropertyMapping(item.Name, item.Property);
                return item;
            }
        }

        /// <summary>
        /// Virtual, so a derived metadata class can return a different item for this field. Reads
        /// through a derived instance then see that override instead of these settings.
        /// </summary>
        public virtual ControlMetadata Azimuth
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.Azimuth)
                {
                    Label = "Azim",
                    MaxLen = 3,
                    Section = 20,
                    ToolTip = new TextToolTip("Enter azimuth from plot center for the tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata BarkRetention
        {
            get
            {
                // Shown only when IsNfi() is true. CrownCondition and WoodCondition use the same
                // test and also sit in section 20, so the three condition codes appear and hide
                // together.
                var item = new ControlMetadata(ClassMetadata.BarkRetention)
                {
                    HasTool = true,
                    IsVisible = _DataGlobal.SitePurpose.IsNfi(),
                    Label = "Bark",
                    Section = 20,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata BoringAge
        {
            get
            {
                // Only the tooltip varies with purpose here. IsPsp() true gives "Enter the field
                // age.", and anything else gives the boring-height wording. The label stays "Field
                // Age" and the numeric type stays Integer in both cases.
                var item = new ControlMetadata(ClassMetadata.BoringAge)
                {
                    Label = "Field Age",
                    MaxLen = 4,
                    NumericType = Numeric.Integer,
                    Section = 30,
                    ToolTip = new TextToolTip(_DataGlobal.SitePurpose.IsPsp() ? "Enter the field age." : "Enter the boring height age.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Section 25 groups these notes with Layer, NearTreeNumber, MeasurementAnomaly and the two
        /// prorated fields.
        /// </summary>
        public virtual ControlMetadata Comments
        {
            get
            {
                // Comments lives on CommentedClassMetadata<Vm>. The cast throws if ClassMetadata
                // is not that type.
                var item = new ControlMetadata(((CommentedClassMetadata<Vm>)ClassMetadata).Comments)
                {
                    // CRLF splits the label over two lines. The same applies to the other "\r\n"
                    // labels here.
                    Label = "Tree\r\nNotes",
                    Multiline = true,
                    Section = 25,
                    ToolTip = new TextToolTip("Enter tree notes.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ButtonMetadata CrownClass
        {
            get
            {
                // CrownClass is the only getter here that sets UseDoesNotApplyForNull, paired with
                // IsNullable = false. Section 10 holds it together with HeightToLiveCrown.
                var item = new ButtonMetadata(ClassMetadata.CrownClass)
                {
                    HasTool = true,
                    IsNullable = false,
                    Label = "CC",
                    Section = 10,
                    UseDoesNotApplyForNull = true,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata CrownCondition
        {
            get
            {
                // Uses the same NFI-only visibility and section 20 as BarkRetention and
                // WoodCondition.
                var item = new ControlMetadata(ClassMetadata.CrownCondition)
                {
                    HasTool = true,
                    IsVisible = _DataGlobal.SitePurpose.IsNfi(),
                    Label = "Crown",
                    Section = 20,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata CtrlA
        {
            get
            {
                // A text-only item with no ClassMetadata field and no mapping. It is visible only
                // when both conditions hold. For example, OnlyShowSiteTrees false hides it under
                // every purpose, and OnlyShowSiteTrees true under a ground-call purpose also hides
                // it.
                var item = new ControlMetadata
                {
                    Label = "CtrlA-Stem Map Entry",
                    IsVisible = _Global.OnlyShowSiteTrees && !_DataGlobal.SitePurpose.IsGroundCall(),
                };
                return item;
            }
        }

        /// <summary>
        /// Both operands match CtrlA's test, so a change to one visibility rule needs the same
        /// change in the other to keep the pair together.
        /// </summary>
        public virtual ControlMetadata CtrlAStatus
        {
            get
            {
                // Status text companion to CtrlA. It starts with an empty label and follows the
                // same visibility rule, so the two appear together.
                var item = new ControlMetadata
                {
                    Label = string.Empty,
                    IsVisible = _Global.OnlyShowSiteTrees && !_DataGlobal.SitePurpose.IsGroundCall(),
                };
                return item;
            }
        }

        public virtual ControlMetadata CtrlG
        {
            get
            {
                // Label-only hint for the Ctrl+G shortcut, shown for every purpose.
                var item = new ControlMetadata
                {
                    Label = "CtrlG-Jump",
                };
                // No mapping call follows because the item carries no ClassMetadata field. CtrlS
                // is built the same way.
                return item;
            }
        }

        public virtual ControlMetadata CtrlS
        {
            get
            {
                // Label-only hint for the Ctrl+S shortcut, shown for every purpose.
                var item = new ControlMetadata
                {
                    Label = "CtrlS-Save",
                };
                return item;
            }
        }

        /// <summary>
        /// The damage agent slots set no Section, share the two-line label "Damage" over "Agent"
        /// and all set HasTool to true.
        /// </summary>
        public ControlMetadata DamageAgent0
        {
            get
            {
                // Index 0 is public while indices 1 to 4 of the damage agent are protected.
                var item = new ControlMetadata(ClassMetadata.DamageAgent0)
                {
                    Label = "Damage\r\nAgent",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Protected, so only this class and derived classes can read it. Its settings match
        /// DamageAgent0 and only the bound field, slot 1, differs.
        /// </summary>
        protected ControlMetadata DamageAgent1
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.DamageAgent1)
                {
                    Label = "Damage\r\nAgent",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 2 of the damage agent family, with settings identical to its siblings.
        /// </summary>
        protected ControlMetadata DamageAgent2
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.DamageAgent2)
                {
                    Label = "Damage\r\nAgent",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 3 of the damage agent family, with the same label and tool flag.
        /// </summary>
        protected ControlMetadata DamageAgent3
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.DamageAgent3)
                {
                    Label = "Damage\r\nAgent",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 4, the last of the five damage agent slots.
        /// </summary>
        protected ControlMetadata DamageAgent4
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.DamageAgent4)
                {
                    Label = "Damage\r\nAgent",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata Diameter
        {
            get
            {
                // HasTool short-circuits on HasValue, so .Value is read only when a purpose is
                // set. With no purpose the result is true, with a VRI purpose it is true, and with
                // any purpose for which IsVri() is false it is false. This is the only getter here
                // that tests HasValue for HasTool.
                var item = new ControlMetadata(ClassMetadata.Diameter)
                {
                    Format = "F1",
                    HasTool = !_DataGlobal.SitePurpose.HasValue || _DataGlobal.SitePurpose.Value.IsVri(),
                    Label = "DBH",
                    MaxLen = 5,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the tree's DBH.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Section 15 groups the boring measurements: this diameter, bored height, age measure,
        /// office age, broken top and height suitability.
        /// </summary>
        public ControlMetadata DiameterAtBoringHeight
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.DiameterAtBoringHeight)
                {
                    Format = "F1",
                    Label = "Bored Diam.",
                    MaxLen = 5,
                    Section = 15,
                    ToolTip = new TextToolTip("Enter the tree's diameter at boring height.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata DiameterSource
        {
            get
            {
                // A non-nullable toggle that shares section 5 with HeightSource, TotalHeight and
                // IsSuitableForSite.
                var item = new ButtonMetadata(ClassMetadata.DiameterSource)
                {
                    IsNullable = false,
                    IsToggle = true,
                    Section = 5,
                    Label = "DBH\r\nM/E",
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata Distance
        {
            get
            {
                // Marked read-only and formatted with F2, two decimals, so 3.5 displays as 3.50.
                // SlopeDistance uses the same format but does not set ReadOnly.
                var item = new ControlMetadata(ClassMetadata.Distance)
                {
                    Format = "F2",
                    Label = "H. Dist",
                    MaxLen = 5,
                    ReadOnly = true,
                    Section = 20,
                    ToolTip = new TextToolTip("Enter the distance from plot center for the tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// IsVisible is false on every read from this class. Because the property is virtual, a
        /// derived class can return an item with other visibility.
        /// </summary>
        public virtual ButtonMetadata DistanceTarget
        {
            get
            {
                var item = new ButtonMetadata(ClassMetadata.DistanceTarget)
                {
                    Label = "F/C",
                    MaxLen = 1,
                    Section = 20,
                    IsNullable = false,
                    IsToggle = true,
                    IsVisible = false,
                    ToolTip = new TextToolTip("Enter type of distance measurement.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata HeightSource
        {
            get
            {
                // The label uses the same IsGroundCall() test as TotalHeight, so the source toggle
                // reads "Ht" while the value field reads "Ht", and the two switch to "Len"
                // together.
                var item = new ButtonMetadata(ClassMetadata.HeightSource)
                {
                    IsToggle = true,
                    Label = _DataGlobal.SitePurpose.IsGroundCall() ? "Ht\r\nM/E" : "Len\r\nM/E",
                    Section = 5,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata HeightToLiveCrown
        {
            get
            {
                // Visibility comes from the VisibilityFilter value rather than IsVisible. Section
                // 10 pairs it with CrownClass.
                var item = new ControlMetadata(ClassMetadata.HeightToLiveCrown)
                {
                    HasTool = true,
                    Label = "Ht. LC",
                    MaxLen = 2,
                    Section = 10,
                    ToolTip = new TextToolTip("Enter the height to live crown."),
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata IsBrokenTop
        {
            get
            {
                // A non-nullable toggle in section 15 alongside the other boring and height
                // fields.
                var item = new ButtonMetadata(ClassMetadata.IsBrokenTop)
                {
                    IsNullable = false,
                    IsToggle = true,
                    Label = "Brkn Tp",
                    Section = 15,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata IsExtraTree
        {
            get
            {
                // The single-letter flags X, L, O, S, T and V all sit in section 1 with a "Click
                // to mark" tooltip. Of these, only IsLeadingSpeciesTree also sets Property
                // explicitly.
                var item = new ControlMetadata(ClassMetadata.IsExtraTree)
                {
                    Label = "X",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to mark this tree as an extra tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata IsInPlotCode
        {
            get
            {
                // Built without ClassMetadata. The property name is given as a string and no
                // mapping is added, so this field is read-only and limited to a single letter.
                var item = new ControlMetadata
                {
                    Property = "IsInPlotCode",
                    Label = "In",
                    MaxLen = 1,
                    CharType = CharType.Letter,
                    ReadOnly = true,
                };
                return item;
            }
        }

        public ControlMetadata IsLeadingSpeciesTree
        {
            get
            {
                // Property is set explicitly here on top of what ClassMetadata supplies.
                var item = new ControlMetadata(ClassMetadata.IsLeadingSpeciesTree)
                {
                    Label = "L",
                    Property = "IsLeadingSpeciesTree",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to mark this tree as a leading species tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Its letter O is one of the three letters named in the SetLeadingSpeciesType label
        /// "L,S,O?".
        /// </summary>
        public ControlMetadata IsOtherTree
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.IsOtherTree)
                {
                    Label = "O",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to mark this tree as a other tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata IsOutOfPlot
        {
            get
            {
                // No Section or tooltip is set. The capitalised warning text is styled through
                // ForeColor, which is taken from the theme.
                var item = new ControlMetadata(ClassMetadata.IsOutOfPlot)
                {
                    Label = "TREE is OUT OF PLOT",
                    ForeColor = Theme.OutOfPlotTreeBackColor,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Label S, the second of the letters named in the SetLeadingSpeciesType label.
        /// </summary>
        public ControlMetadata IsSecondSpeciesTree
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.IsSecondSpeciesTree)
                {
                    Label = "S",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to mark this tree as a second species tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata IsSuitableForAge
        {
            get
            {
                // Uses a CodeToolTip whose text holds a {0} slot, where IsSuitableForSite uses a
                // fixed TextToolTip. This age variant sits in section 30 with the other age
                // fields.
                var item = new ButtonMetadata(ClassMetadata.IsSuitableForAge)
                {
                    IsToggle = true,
                    Label = "Age Suitable?",
                    Section = 30,
                    ToolTip = new CodeToolTip("Suitable For Age = {0}"),
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata IsSuitableForHeight
        {
            get
            {
                // Same CodeToolTip pattern as IsSuitableForAge, but placed in section 15 with the
                // height and boring fields.
                var item = new ButtonMetadata(ClassMetadata.IsSuitableForHeight)
                {
                    IsToggle = true,
                    Label = "Height Suitable?",
                    Section = 15,
                    ToolTip = new CodeToolTip("Suitable For Height = {0}"),
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata IsSuitableForSite
        {
            get
            {
                // The only suitability toggle with a fixed tooltip text. It sits in section 5
                // beside the diameter and height sources.
                var item = new ButtonMetadata(ClassMetadata.IsSuitableForSite)
                {
                    IsToggle = true,
                    Label = "SI Suitable?",
                    Section = 5,
                    ToolTip = new TextToolTip("Toggle to indicate if tree is suitable for site.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata IsTopHeightTree
        {
            get
            {
                // The tooltip text is identical to the one on SetTopHeightTree.
                var item = new ControlMetadata(ClassMetadata.IsTopHeightTree)
                {
                    Label = "T",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to mark this tree as a top height tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata IsVeteran
        {
            get
            {
                // Label V, the last of the section 1 single-letter flags.
                var item = new ControlMetadata(ClassMetadata.IsVeteran)
                {
                    Label = "V",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to mark this tree as a veteran tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }


        public ControlMetadata Layer
        {
            get
            {
                // Shown only under a ground-call purpose. This is the reverse of ResidualCode,
                // which is shown only when IsGroundCall() is false, so at most one of the two
                // appears.
                var item = new ControlMetadata(ClassMetadata.Layer)
                {
                    IsVisible = _DataGlobal.SitePurpose.IsGroundCall(),
                    Label = "Lyr",
                    Section = 25,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// A CRLF before the word leaves the first label line empty, so "Grade" lines up with the
        /// second line of two-line labels such as " Log\r\nLen".
        /// </summary>
        public ControlMetadata LogAssessmentGrade0
        {
            get
            {
                // Index 0 is public while indices 1 to 4 of the grade are protected.
                var item = new ControlMetadata(ClassMetadata.LogAssessmentGrade0)
                {
                    Label = "\r\nGrade"
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Protected slot 1. Only the bound field index differs from the public slot 0.
        /// </summary>
        protected ControlMetadata LogAssessmentGrade1
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentGrade1)
                {
                    Label = "\r\nGrade"
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 2 of the grade family, with the same one-word label.
        /// </summary>
        protected ControlMetadata LogAssessmentGrade2
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentGrade2)
                {
                    Label = "\r\nGrade"
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 3 of the grade family.
        /// </summary>
        protected ControlMetadata LogAssessmentGrade3
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentGrade3)
                {
                    Label = "\r\nGrade"
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 4, the last grade slot.
        /// </summary>
        protected ControlMetadata LogAssessmentGrade4
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentGrade4)
                {
                    Label = "\r\nGrade"
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Unlike slot 0 of the grade and severity families, length slot 0 is protected, so no log
        /// length column can be read from outside this class and derived classes. The label starts
        /// with a space before "Log".
        /// </summary>
        protected ControlMetadata LogAssessmentLength0
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentLength0)
                {
                    Label = " Log\r\nLen",
                    ToolTip = new TextToolTip("Enter log length.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 1 of the length family, with the same label and tooltip.
        /// </summary>
        protected ControlMetadata LogAssessmentLength1
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentLength1)
                {
                    Label = " Log\r\nLen",
                    ToolTip = new TextToolTip("Enter log length.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 2 of the length family.
        /// </summary>
        protected ControlMetadata LogAssessmentLength2
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentLength2)
                {
                    Label = " Log\r\nLen",
                    ToolTip = new TextToolTip("Enter log length.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 3 of the length family.
        /// </summary>
        protected ControlMetadata LogAssessmentLength3
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentLength3)
                {
                    Label = " Log\r\nLen",
                    ToolTip = new TextToolTip("Enter log length.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Slot 4, the last log length slot.
        /// </summary>
        protected ControlMetadata LogAssessmentLength4
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentLength4)
                {
                    Label = " Log\r\nLen",
                    ToolTip = new TextToolTip("Enter log length.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public GridMetadata LogAssessments
        {
            get
            {
                // Each read creates a new LogAssessmentsViewMetadata and returns its grid, so grid
                // metadata is not shared between reads.
                return new LogAssessmentsViewMetadata().LogAssessmentsGrid;
            }
        }

        protected ControlMetadata LogAssessmentSound0
        {
            get
            {
                // Sound columns map to LogAssessmentPercentSoundN. The label digit is the index
                // plus 1.
                var item = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound0)
                {
                    Label = " 1 \r\nSnd",
                    ToolTip = new TextToolTip("Enter percent sound."),
                    HasTool = true,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Index 1 gets label digit 2, following the index-plus-one rule.
        /// </summary>
        protected ControlMetadata LogAssessmentSound1
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound1)
                {
                    Label = " 2 \r\nSnd",
                    ToolTip = new TextToolTip("Enter percent sound."),
                    HasTool = true,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Index 2 gets label digit 3.
        /// </summary>
        protected ControlMetadata LogAssessmentSound2
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound2)
                {
                    Label = " 3 \r\nSnd",
                    ToolTip = new TextToolTip("Enter percent sound."),
                    HasTool = true,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Index 3 gets label digit 4.
        /// </summary>
        protected ControlMetadata LogAssessmentSound3
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound3)
                {
                    Label = " 4 \r\nSnd",
                    ToolTip = new TextToolTip("Enter percent sound."),
                    HasTool = true,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Index 4 gets label digit 5, the last sound column.
        /// </summary>
        protected ControlMetadata LogAssessmentSound4
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound4)
                {
                    Label = " 5 \r\nSnd",
                    ToolTip = new TextToolTip("Enter percent sound."),
                    HasTool = true,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata LogAssessmentsSummary
        {
            get
            {
                // Only visibility is set here, true when IsCmi() or IsNfi() holds. No label,
                // section or mapping is added.
                var item = new ControlMetadata(ClassMetadata.LogAssessmentsSummary)
                {
                    IsVisible = _DataGlobal.SitePurpose.IsCmi() || _DataGlobal.SitePurpose.IsNfi(),
                };
                return item;
            }
        }

        public virtual ControlMetadata NearTreeNumber
        {
            get
            {
                // Read-only, with visibility limited by the Psp filter. Since the property is
                // virtual, a derived class may replace these settings.
                var item = new ControlMetadata(ClassMetadata.NearTreeNumber)
                {
                    Label = "Near #",
                    MaxLen = 3,
                    Section = 25,
                    ReadOnly = true,
                    VisibilityFilter = SiteVisitFilter.Psp,
                    ToolTip = new TextToolTip("Near Tree Number."),
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// IsVisible needs all five conditions. Global.OnlyShowSiteTrees must be false,
        /// _Global.SelectingSiteTreeCandidates must be false, a purpose must be set, it must not be
        /// ground call and it must not be HandHeld. A null purpose stops at HasValue, so .Value is
        /// never read on it. For example, an NFI purpose with both flags false gives true.
        /// </summary>
        public ControlMetadata MeasurementAnomaly
        {
            get
            {
                // The property is declared as ControlMetadata but built as a ButtonMetadata, so
                // callers see only the base type.
                var item = new ButtonMetadata(ClassMetadata.MeasurementAnomaly)
                {
                    HasTool = true,
                    Section = 25,
                    IsVisible = (!Global.OnlyShowSiteTrees && !_Global.SelectingSiteTreeCandidates && _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.Value.IsGroundCall() && _DataGlobal.SitePurpose != SitePurpose.HandHeld)
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata MicroscopeAge
        {
            get
            {
                // Office counterpart to BoringAge, which is labelled "Field Age". It sits in
                // section 15 instead of 30 and sets no NumericType.
                var item = new ControlMetadata(ClassMetadata.MicroscopeAge)
                {
                    Label = "Office Age",
                    MaxLen = 4,
                    Section = 15,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata Number
        {
            get
            {
                // Section 1, MaxLen 4. It is virtual, so a derived class may redefine the tree
                // number field.
                var item = new ControlMetadata(ClassMetadata.Number)
                {
                    Label = "Tree #",
                    MaxLen = 4,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the tree number.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata PlotMeasurementTypeName
        {
            get
            {
                // Read-only plot label without a name-property mapping.
                var item = new ControlMetadata(ClassMetadata.PlotMeasurementTypeName)
                {
                    ReadOnly = true,
                    MaxLen = 3,
                    Section = 1,
                    ToolTip = new TextToolTip("The plot the tree is on.")
                };
                return item;
            }
        }

        public virtual ControlMetadata ProratedLength
        {
            get
            {
                // Shares section 25 and MaxLen 4 with ProratedRingCount. Only the length has a
                // format, F1.
                var item = new ControlMetadata(ClassMetadata.ProratedLength)
                {
                    Format = "F1",
                    Label = "Prorate Length",
                    MaxLen = 4,
                    Section = 25,
                    ToolTip = new TextToolTip("Enter the prorated length (cm).")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata ProratedRingCount
        {
            get
            {
                // Ring count with no Format set, unlike ProratedLength.
                var item = new ControlMetadata(ClassMetadata.ProratedRingCount)
                {
                    Label = "Pro Cnt",
                    MaxLen = 4,
                    Section = 25,
                    ToolTip = new TextToolTip("Enter the prorated ring count.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata Quadrant
        {
            get
            {
                // Quadrant is only meaningful while site trees are being shown or site-tree
                // candidates are being selected. Outside those modes the field is hidden and a
                // default value is accepted.
                var defaultValueAllowed = _Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates;
                // VRI purposes are excluded even in site-tree modes. For example,
                // OnlyShowSiteTrees true on a VRI site gives plugged false, so the field is hidden
                // and not forced.
                var plugged = defaultValueAllowed && !_DataGlobal.SitePurpose.IsVri();

                // DefaultNotAllowed and IsVisible share one flag, so the quadrant is required
                // exactly when it is shown. A hidden field never blocks the user with a
                // default-value rule they cannot see.
                var item = new ControlMetadata(ClassMetadata.Quadrant)
                {
                    DefaultNotAllowed = plugged,
                    Section = 1,
                    ToolTip = new TextToolTip("The cardinal quadrant."),
                    IsVisible = plugged,
                };
                // Mapped even when hidden, so the entry exists whatever plugged evaluates to.
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ButtonMetadata ResidualCode
        {
            get
            {
                // Visible unless the purpose is ground call. It is also virtual and a toggle.
                var item = new ButtonMetadata(ClassMetadata.ResidualCode)
                {
                    IsToggle = true,
                    Label = "Res",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to indicate if a residual tree."),
                    IsVisible = !_DataGlobal.SitePurpose.IsGroundCall()
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata SetLeadingSpeciesType
        {
            get
            {
                // The letters in "L,S,O?" match the labels of IsLeadingSpeciesTree,
                // IsSecondSpeciesTree and IsOtherTree.
                var item = new ButtonMetadata(ClassMetadata.SetLeadingSpeciesType)
                {
                    IsToggle = true,
                    Label = "L,S,O?",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to mark this tree as a leqa tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata SetTopHeightTree
        {
            get
            {
                // A toggle whose tooltip text is the same as the T flag on IsTopHeightTree.
                var item = new ButtonMetadata(ClassMetadata.SetTopHeightTree)
                {
                    IsToggle = true,
                    Label = "Top?",
                    Section = 1,
                    ToolTip = new TextToolTip("Click to mark this tree as a top height tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata SeverityRatingValue0
        {
            get
            {
                // The severity label digit is the index plus 1, so index 0 shows "1".
                var item = new ControlMetadata(ClassMetadata.SeverityRatingValue0)
                {
                    Label = "1\r\nSev",
                    ToolTip = new TextToolTip("Enter the severity rating.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// All five severity slots are public, unlike the damage agent, log assessment and loss
        /// indicator families.
        /// </summary>
        public ControlMetadata SeverityRatingValue1
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.SeverityRatingValue1)
                {
                    Label = "2\r\nSev",
                    ToolTip = new TextToolTip("Enter the severity rating.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Index 2 gets label digit 3.
        /// </summary>
        public ControlMetadata SeverityRatingValue2
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.SeverityRatingValue2)
                {
                    Label = "3\r\nSev",
                    ToolTip = new TextToolTip("Enter the severity rating.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Index 3 gets label digit 4.
        /// </summary>
        public ControlMetadata SeverityRatingValue3
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.SeverityRatingValue3)
                {
                    Label = "4\r\nSev",
                    ToolTip = new TextToolTip("Enter the severity rating.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Index 4 gets label digit 5, the last severity slot.
        /// </summary>
        public ControlMetadata SeverityRatingValue4
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.SeverityRatingValue4)
                {
                    Label = "5\r\nSev",
                    ToolTip = new TextToolTip("Enter the severity rating.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata SiteSectorNumber
        {
            get
            {
                // Visible only when IsPsp() is true. It sits in section 1 with MaxLen 1.
                var item = new ControlMetadata(ClassMetadata.SiteSectorNumber)
                {
                    Label = "S. S.",
                    MaxLen = 1,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the site sector number."),
                    IsVisible = _DataGlobal.SitePurpose.IsPsp()
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata Slope
        {
            get
            {
                // HasTool is explicitly false, as on SlopeDistance and AgeCorrection.
                var item = new ControlMetadata(ClassMetadata.Slope)
                {
                    HasTool = false,
                    Label = "Slope\r\n%",
                    MaxLen = 3,
                    Section = 20,
                    ToolTip = new TextToolTip("Enter the Slope % from plot center to the tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata SlopeDistance
        {
            get
            {
                // Uses F2 like Distance but does not set ReadOnly.
                var item = new ControlMetadata(ClassMetadata.SlopeDistance)
                {
                    Format = "F2",
                    HasTool = false,
                    Label = "Slope\r\nDist.",
                    MaxLen = 5,
                    Section = 20,
                    ToolTip = new TextToolTip("Enter the distance from plot center for the tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata Species
        {
            get
            {
                // Section 1 species field with HasTool true.
                var item = new ControlMetadata(ClassMetadata.Species)
                {
                    HasTool = true,
                    Label = "Species",
                    Section = 1,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata TaggingSectorNumber
        {
            get
            {
                // DefaultNotAllowed and IsVisible come from the same HasTaggingSector() test,
                // evaluated twice. The sector is therefore required exactly when it is shown, the
                // same rule Quadrant applies through plugged.
                var item = new ControlMetadata(ClassMetadata.TaggingSectorNumber)
                {
                    Label = "T. S.",
                    MaxLen = 1,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the tagging sector number."),
                    DefaultNotAllowed = _DataGlobal.SitePurpose.HasTaggingSector(),
                    IsVisible = _DataGlobal.SitePurpose.HasTaggingSector()
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata TotalAge
        {
            get
            {
                // An age field in section 30 with MaxLen 3, where BoringAge has 4.
                var item = new ControlMetadata(ClassMetadata.TotalAge)
                {
                    Label = "Total Age",
                    MaxLen = 3,
                    Section = 30,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public virtual ControlMetadata TotalExposedBark
        {
            get
            {
                // Only Format F1 is set. There is no label, section or mapping.
                var item = new ControlMetadata(ClassMetadata.TotalExposedBark)
                {
                    Format = "F1"
                };
                return item;
            }
        }

        public virtual ControlMetadata TotalHeight
        {
            get
            {
                // The label follows the same IsGroundCall() test as HeightSource, giving "Ht"
                // under ground call and "Len" otherwise.
                var item = new ControlMetadata(ClassMetadata.TotalHeight)
                {
                    Format = "F1",
                    HasTool = true,
                    Label = _DataGlobal.SitePurpose.IsGroundCall() ? "Ht" : "Len",
                    MaxLen = 4,
                    Section = 5,
                    ToolTip = new TextToolTip("Enter the total height of the tree.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public GridMetadata TreeDamages
        {
            get
            {
                // A new TreeDamagesViewMetadata is created on every read, in the same way as the
                // log assessment grid.
                return new TreeDamagesViewMetadata().TreeDamagesGrid;
            }
        }

        public ButtonMetadata TreeExtantStance
        {
            get
            {
                // A plain button in section 1 with the two-line label "L/D" over "S/F". It sets no
                // toggle or nullability flag.
                var item = new ButtonMetadata(ClassMetadata.TreeExtantStance)
                {
                    Label = "L/D\r\nS/F",
                    Section = 1,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ControlMetadata TreeLossIndicatorCode0
        {
            get
            {
                // Indices 0 and 1 are public, and indices 2 to 4 are protected.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode0)
                {
                    Label = "Loss\r\nInd",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Public slot 1. From slot 2 onward the code columns are protected.
        /// </summary>
        public ControlMetadata TreeLossIndicatorCode1
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode1)
                {
                    Label = "Loss\r\nInd",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Protected slot 2 of the loss indicator codes.
        /// </summary>
        protected ControlMetadata TreeLossIndicatorCode2
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode2)
                {
                    Label = "Loss\r\nInd",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Protected slot 3 of the loss indicator codes.
        /// </summary>
        protected ControlMetadata TreeLossIndicatorCode3
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode3)
                {
                    Label = "Loss\r\nInd",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// Protected slot 4, the last loss indicator code.
        /// </summary>
        protected ControlMetadata TreeLossIndicatorCode4
        {
            get
            {
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode4)
                {
                    Label = "Loss\r\nInd",
                    HasTool = true
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrequency0
        {
            get
            {
                // The frequency columns carry the CmiNfiIncludeQa filter, as the To columns do,
                // while the From columns set no filter.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency0)
                {
                    Label = "\r\nFreq",
                    ToolTip = new TextToolTip("Enter the frequency."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrequency1
        {
            get
            {
                // Slot 1 of the frequency family, with the same label, tooltip and filter.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency1)
                {
                    Label = "\r\nFreq",
                    ToolTip = new TextToolTip("Enter the frequency."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrequency2
        {
            get
            {
                // Slot 2 of the frequency family.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency2)
                {
                    Label = "\r\nFreq",
                    ToolTip = new TextToolTip("Enter the frequency."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrequency3
        {
            get
            {
                // Slot 3 of the frequency family.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency3)
                {
                    Label = "\r\nFreq",
                    ToolTip = new TextToolTip("Enter the frequency."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrequency4
        {
            get
            {
                // Slot 4, the last frequency column.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency4)
                {
                    Label = "\r\nFreq",
                    ToolTip = new TextToolTip("Enter the frequency."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        /// <summary>
        /// For example, a PSP purpose yields the label "1" over "Loc.", a null Format and the
        /// location-code tooltip. Any other purpose yields "1" over "From", Format F1 and the
        /// from-measurement tooltip.
        /// </summary>
        protected ControlMetadata TreeLossIndicatorFrom0
        {
            get
            {
                // Computed once so the label, format and tooltip cannot disagree. Under PSP this
                // column holds a location code with no number format. Otherwise it holds a
                // measurement formatted with one decimal.
                var psp = _DataGlobal.SitePurpose.IsPsp();
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom0)
                {
                    Label = $"1\r\n{(psp ? "Loc." : "From")}",
                    Format = psp ? null : "F1",
                    ToolTip = new TextToolTip(psp ? "Enter the location code." : "Enter the from measurement.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrom1
        {
            get
            {
                // Row 2 of the same pattern as row 1. The index is 1 and the label digit is 2.
                var psp = _DataGlobal.SitePurpose.IsPsp();
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom1)
                {
                    Label = $"2\r\n{(psp ? "Loc." : "From")}",
                    Format = psp ? null : "F1",
                    ToolTip = new TextToolTip(psp ? "Enter the location code." : "Enter the from measurement.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrom2
        {
            get
            {
                // Row 3 of the same pattern. The index is 2 and the label digit is 3.
                var psp = _DataGlobal.SitePurpose.IsPsp();
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom2)
                {
                    Label = $"3\r\n{(psp ? "Loc." : "From")}",
                    Format = psp ? null : "F1",
                    ToolTip = new TextToolTip(psp ? "Enter the location code." : "Enter the from measurement.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrom3
        {
            get
            {
                // Row 4 of the same pattern. The index is 3 and the label digit is 4.
                var psp = _DataGlobal.SitePurpose.IsPsp();
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom3)
                {
                    Label = $"4\r\n{(psp ? "Loc." : "From")}",
                    Format = psp ? null : "F1",
                    ToolTip = new TextToolTip(psp ? "Enter the location code." : "Enter the from measurement.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorFrom4
        {
            get
            {
                // Row 5 of the same pattern. The index is 4 and the label digit is 5.
                var psp = _DataGlobal.SitePurpose.IsPsp();
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom4)
                {
                    Label = $"5\r\n{(psp ? "Loc." : "From")}",
                    Format = psp ? null : "F1",
                    ToolTip = new TextToolTip(psp ? "Enter the location code." : "Enter the from measurement.")
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public GridMetadata TreeLossIndicators
        {
            get
            {
                // A new TreeLossIndicatorVmsViewMetadata is created on every read to supply the
                // grid.
                return new TreeLossIndicatorVmsViewMetadata().TreeLossIndicatorsGrid;
            }
        }

        public ControlMetadata TreeLossIndicatorsSummary
        {
            get
            {
                // A bare summary with no label, section or mapping.
                return new ControlMetadata(ClassMetadata.TreeLossIndicatorsSummary);
            }
        }

        protected ControlMetadata TreeLossIndicatorTo0
        {
            get
            {
                // The To columns always use F1 and the CmiNfiIncludeQa filter whatever the
                // purpose. The From columns instead take their format from IsPsp().
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo0)
                {
                    Label = "\r\nTo",
                    Format = "F1",
                    ToolTip = new TextToolTip("Enter the to measurement."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorTo1
        {
            get
            {
                // Slot 1 of the To family.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo1)
                {
                    Label = "\r\nTo",
                    Format = "F1",
                    ToolTip = new TextToolTip("Enter the to measurement."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorTo2
        {
            get
            {
                // Slot 2 of the To family.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo2)
                {
                    Label = "\r\nTo",
                    Format = "F1",
                    ToolTip = new TextToolTip("Enter the to measurement."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorTo3
        {
            get
            {
                // Slot 3 of the To family.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo3)
                {
                    Label = "\r\nTo",
                    Format = "F1",
                    ToolTip = new TextToolTip("Enter the to measurement."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        protected ControlMetadata TreeLossIndicatorTo4
        {
            get
            {
                // Slot 4, the last To column.
                var item = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo4)
                {
                    Label = "\r\nTo",
                    Format = "F1",
                    ToolTip = new TextToolTip("Enter the to measurement."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata TreeSiteTypes
        {
            get
            {
                // The only member in section 17. CanUndo is false and no mapping is added before
                // it is returned.
                var item = new ButtonMetadata(ClassMetadata.TreeSiteTypes)
                {
                    CanUndo = false,
                    Label = "Alt-F5 Sample (TL)",
                    Section = 17,
                    ToolTip = new TextToolTip("Click to edit site.")
                };
                return item;
            }
        }

        public virtual ButtonMetadata WalkthroughCode
        {
            get
            {
                // Visible when the purpose is CMI, early YSM or NFI, and it is not HandHeld. A
                // HandHeld purpose is hidden even if one of the three tests also returns true for
                // it.
                var item = new ButtonMetadata(ClassMetadata.WalkthroughCode)
                {
                    IsToggle = true,
                    Label = "Walk F9",
                    Section = 1,
                    IsVisible = (_DataGlobal.SitePurpose.IsCmi() || _DataGlobal.SitePurpose.IsEarlyYsm() || _DataGlobal.SitePurpose.IsNfi()) && _DataGlobal.SitePurpose != SitePurpose.HandHeld
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        public ButtonMetadata IsPlanted
        {
            // Enabled and ReadOnly come from the same PltStudy comparison in opposite senses.
            // Under PltStudy the toggle is enabled and not read-only. For any other purpose for
            // which UsesPlantedTreeFlag() returns true, it is shown but disabled and read-only.
            get
            {
                // Planted flag toggle; see the notes above on its editability and visibility
                // rules.
                var item = new ButtonMetadata(ClassMetadata.IsPlanted)
                {
                    Enabled = _DataGlobal.SitePurpose == SitePurpose.PltStudy,
                    ReadOnly = _DataGlobal.SitePurpose != SitePurpose.PltStudy,
                    IsNullable = false,
                    IsToggle = true,
                    Label = "Plan\r\nted?",
                    Section = 1,
                    IsVisible = _DataGlobal.SitePurpose.UsesPlantedTreeFlag()
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }


        public virtual ControlMetadata WoodCondition
        {
            get
            {
                // NFI-only, in section 20, matching BarkRetention and CrownCondition.
                var item = new ControlMetadata(ClassMetadata.WoodCondition)
                {
                    HasTool = true,
                    IsVisible = _DataGlobal.SitePurpose.IsNfi(),
                    Label = "Wood",
                    Section = 20,
                };
                AddNamePropertyMapping(item);
                return item;
            }
        }

        #endregion

    }
}
