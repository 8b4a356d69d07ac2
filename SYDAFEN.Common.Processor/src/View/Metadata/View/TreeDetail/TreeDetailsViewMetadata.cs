/*
 * Describes how each field, toggle button and sub-grid of the tree detail entry view is labelled,
 * sized, formatted, grouped by Section and shown. Each getter builds a new ControlMetadata or
 * ButtonMetadata from the matching ClassMetadata entry and sets its display settings. Most getters
 * then register the control through AddNamePropertyMapping before returning it. Settings that vary
 * by survey type are computed from _DataGlobal.SitePurpose and the _Global site-tree flags when
 * the property is read, so two reads can differ if that state changes between them. The indexed
 * groups repeat one pattern for slots 0 to 4: damage agents, log grades, lengths and sound,
 * severity ratings, and loss indicator code, frequency, from and to. Three getters return grids
 * built by separate view metadata classes.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
  /// <summary>
  /// Each property getter builds fresh metadata and registers its name/property mapping on every
  /// read. Values that depend on survey type are read from the current global state at that moment,
  /// so read them after the site purpose has been set.
  /// </summary>
  public class TreeDetailsViewMetadata : ClassViewMetadata<TreeDetailVmMetadata>
  {
    /// <summary>
    /// Sets the view-level caption, tag, tooltip and the two save status strings once at
    /// construction, unlike the per-read control metadata below.
    /// </summary>
    public TreeDetailsViewMetadata()
    {
      // Label is assigned first because Tag and the tooltip on the next two lines both take their
      // value from it.
      Label = "Tree Details";
      // Tag receives the same "Tree Details" text as Label, because Label is already set on the
      // line above.
      Tag = Label;
      // The tooltip is built from the Label value at this point, so it also reads "Tree Details".
      ToolTip = new TextToolTip(Label);

      // SaveMsg is the text for a save in progress and ErrorMsg is the text for a save that fails;
      // both are plain strings with no survey-dependent parts.
      SaveMsg = "Saving Tree Details...";
      ErrorMsg = "Unable to save Tree Details.";
    }

    /// <summary>
    /// Shown for every visit type, QA included, through the visibility filter.
    /// </summary>
    public ControlMetadata AgeCoreMissedYears
    {
      get
      {
        // Section 30 is shared with AgeCoreMissedYearsLab, AgeCorrection, BoringAge,
        // IsSuitableForAge and TotalAge. No Label is assigned in this getter.
        ControlMetadata c = new ControlMetadata(ClassMetadata.AgeCoreMissedYears)
        {
          Section = 30,
          VisibilityFilter = SiteVisitFilter.AllIncludeQa
        };
        
        // The call runs after the object initializer, so the control it receives already carries
        // the section and filter set above. Every read repeats the call with a new object for the
        // same entry.
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Same Section and VisibilityFilter as AgeCoreMissedYears, so the two missed-years fields are
    /// grouped and filtered together.
    /// </summary>
    public ControlMetadata AgeCoreMissedYearsLab
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.AgeCoreMissedYearsLab)
        {
          Section = 30,
          VisibilityFilter = SiteVisitFilter.AllIncludeQa
        };

        // Registered through the overload that takes the whole control, like AgeCoreMissedYears.
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// One of the age fields in Section 30, with a label that depends on the survey type.
    /// </summary>
    public ControlMetadata AgeCorrection
    {
      get
      {
        // The label is chosen when the property is read: IsPsp true gives "Age Corr." and false
        // gives "Direct AgeCorr". MaxLen 3 caps entry at three characters, and HasTool is
        // explicitly set to false.
        ControlMetadata c = new ControlMetadata(ClassMetadata.AgeCorrection)
        {
          Label = _DataGlobal.SitePurpose.IsPsp() ? "Age Corr." : "Direct AgeCorr",
          Section = 30,
          MaxLen = 3,
          HasTool = false
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Section 15 is shared with AgeMeasurementHeight, DiameterAtBoringHeight, IsBrokenTop,
    /// IsSuitableForHeight and MicroscopeAge, the boring-height group.
    /// </summary>
    public ButtonMetadata AgeMeasure
    {
      get
      {
        // IsToggle follows IsGroundCall, so this button is a toggle only when the purpose is a
        // ground call. The label stays "Measure Code" for every purpose.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.AgeMeasure)
        {
          IsToggle = _DataGlobal.SitePurpose.IsGroundCall(),
          Label = "Measure Code",
          Section = 15
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Same F1 format and five-character limit as DiameterAtBoringHeight, and placed beside it in
    /// Section 15.
    /// </summary>
    public ControlMetadata AgeMeasurementHeight
    {
      get
      {
        // One decimal within five characters, for example 123.4.
        ControlMetadata c = new ControlMetadata(ClassMetadata.AgeMeasurementHeight)
        {
          Format = "F1",
          Label = "Bored Height",
          MaxLen = 5,
          Section = 15,
          ToolTip = new TextToolTip("Enter the height the core was bored.")
        };
        
        // This is the only control that registers its mapping through the name and property
        // overload rather than passing the control itself.
        AddNamePropertyMapping(c.Name, c.Property);
        // The returned object is the same one whose Name and Property were just registered.
        return c;
      }
    }

    /// <summary>
    /// Virtual, so a derived metadata class can return a different definition. An override that
    /// does not call AddNamePropertyMapping leaves the field unmapped.
    /// </summary>
    public virtual ControlMetadata Azimuth
    {
      get
      {
        // MaxLen 3 allows three characters, for example 245. Section 20 is shared with
        // BarkRetention, CrownCondition, Distance, DistanceTarget, Slope, SlopeDistance and
        // WoodCondition.
        ControlMetadata c = new ControlMetadata(ClassMetadata.Azimuth)
        {
          Label = "Azim",
          MaxLen = 3,
          Section = 20,
          ToolTip = new TextToolTip("Enter azimuth from plot center for the tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Same pattern as CrownCondition and WoodCondition: HasTool true, IsVisible from IsNfi and
    /// Section 20. The three condition fields therefore show or hide as a set. The mapping is still
    /// added when the field is hidden.
    /// </summary>
    public virtual ControlMetadata BarkRetention
    {
      get
      {
        // Shown only on NFI visits.
        ControlMetadata c = new ControlMetadata(ClassMetadata.BarkRetention)
        {
          HasTool = true,
          IsVisible = _DataGlobal.SitePurpose.IsNfi(),
          Label = "Bark",
          Section = 20
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Field age entry in Section 30. It is the only control in this class with a NumericType.
    /// </summary>
    public ControlMetadata BoringAge
    {
      get
      {
        // NumericType is set to Numeric.Integral within four characters, for example 87 or 1250.
        // The label stays "Field Age" for every purpose, while the tooltip text switches on IsPsp.
        ControlMetadata c = new ControlMetadata(ClassMetadata.BoringAge)
        {
          Label = "Field Age",
          MaxLen = 4,
          NumericType = Numeric.Integral,
          Section = 30,
          ToolTip = new TextToolTip(_DataGlobal.SitePurpose.IsPsp() ? 
            "Enter the field age." : 
            "Enter the boring height age.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Free-text notes for the tree. Being virtual, a derived view can change the label or section.
    /// </summary>
    public virtual ControlMetadata Comments
    {
      get
      {
        // The \r\n in the label puts "Tree" above "Notes". Multiline marks the field for
        // multi-line text, and Section 25 is shared with Layer, MeasurementAnomaly,
        // NearTreeNumber, ProratedLength and ProratedRingCount.
        ControlMetadata c = new ControlMetadata(ClassMetadata.Comments)
        {
          Label = "Tree\r\nNotes", 
          Multiline = true, 
          Section = 25,
          ToolTip = new TextToolTip("Enter tree notes.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Section 10 is shared only with HeightToLiveCrown.
    /// </summary>
    public virtual ButtonMetadata CrownClass
    {
      get
      {
        // Not nullable, but a null value is shown as "does not apply" and not as blank.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.CrownClass)
        {
          HasTool = true,
          IsNullable = false,
          Label = "CC",
          Section = 10,
          UseDoesNotApplyForNull = true
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    public virtual ControlMetadata CrownCondition
    {
      get
      {
        // Shown only on NFI visits.
        ControlMetadata c = new ControlMetadata(ClassMetadata.CrownCondition)
        {
          HasTool = true,
          IsVisible = _DataGlobal.SitePurpose.IsNfi(),
          Label = "Crown",
          Section = 20
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Visible only when OnlyShowSiteTrees is true and IsGroundCall is false. For example,
    /// OnlyShowSiteTrees true with a ground-call purpose keeps it hidden, and so does
    /// OnlyShowSiteTrees false with any purpose.
    /// </summary>
    public virtual ControlMetadata CtrlA
    {
      get
      {
        // Built without a ClassMetadata entry and never added to the name/property mapping, so
        // this is a display-only label with no data binding.
        ControlMetadata c = new ControlMetadata()
        {
          Label = "CtrlA-Stem Map Entry", 
          IsVisible = _Global.OnlyShowSiteTrees &&
            !_DataGlobal.SitePurpose.IsGroundCall()
        };

        return c;
      }
    }

    public virtual ControlMetadata CtrlAStatus
    {
      get
      {
        // Companion status text for the stem map entry. It starts empty and follows the same
        // visibility rule as CtrlA.
        ControlMetadata c = new ControlMetadata()
        {
          Label = string.Empty, 
          IsVisible = _Global.OnlyShowSiteTrees &&
            !_DataGlobal.SitePurpose.IsGroundCall()
        };

        return c;
      }
    }

    /// <summary>
    /// Carries only a label: no ClassMetadata entry, no visibility rule and no mapping, so it is
    /// the same on every survey type.
    /// </summary>
    public virtual ControlMetadata CtrlG
    {
      get
      {
        ControlMetadata c = new ControlMetadata()
        {
          Label = "CtrlG-Jump"
        };
        
        return c;
      }
    }

    /// <summary>
    /// Same shape as CtrlG: a label-only control with no binding and no survey-dependent setting.
    /// </summary>
    public virtual ControlMetadata CtrlS
    {
      get
      {
        ControlMetadata c = new ControlMetadata()
        {
          Label = "CtrlS-Save"
        };
        
        return c;
      }
    }

    /// <summary>
    /// Damage agent slots 0 to 4 are identical apart from the bound property. Only slot 0 is
    /// public.
    /// </summary>
    public ControlMetadata DamageAgent0
    {
      get
      {
        // No Section is assigned to any damage agent slot. HasTool is true on all five.
        ControlMetadata c = new ControlMetadata(ClassMetadata.DamageAgent0)
        {
          Label = "Damage\r\nAgent", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Protected, so only this class and derived classes can read slots 1 to 4 directly, while slot
    /// 0 is public.
    /// </summary>
    protected ControlMetadata DamageAgent1
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.DamageAgent1)
        {
          Label = "Damage\r\nAgent", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata DamageAgent2
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.DamageAgent2)
        {
          Label = "Damage\r\nAgent", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata DamageAgent3
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.DamageAgent3)
        {
          Label = "Damage\r\nAgent", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata DamageAgent4
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.DamageAgent4)
        {
          Label = "Damage\r\nAgent", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Section 1 holds the main tree identity and measurement fields: Number, Species, DBH, the
    /// single-letter markers, the sector fields and several toggles.
    /// </summary>
    public virtual ControlMetadata Diameter
    {
      get
      {
        // With a null SitePurpose the null-conditional yields null and ?? turns it into true, so
        // the tool shows when there is no purpose; otherwise it shows only for VRI.
        ControlMetadata c = new ControlMetadata(ClassMetadata.Diameter)
        {
          Format = "F1",
          HasTool = _DataGlobal.SitePurpose?.IsVri() ?? true,
          Label = "DBH",
          MaxLen = 5,
          Section = 1,
          ToolTip = new TextToolTip("Enter the tree's DBH.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata DiameterAtBoringHeight
    {
      get
      {
        // Same F1 format and five-character limit as Diameter, for example 27.46 shows as 27.5. It
        // has no survey-dependent tool setting and sits in Section 15 beside the bored height.
        ControlMetadata c = new ControlMetadata(ClassMetadata.DiameterAtBoringHeight)
        {
          Format = "F1",
          Label = "Bored Diam.",
          MaxLen = 5,
          Section = 15,
          ToolTip = new TextToolTip("Enter the tree's diameter at boring height.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// The two-line label reads "DBH" over "M/E". Section 5 is shared with HeightSource,
    /// IsSuitableForSite and TotalHeight.
    /// </summary>
    public ButtonMetadata DiameterSource
    {
      get
      {
        // Not nullable and set up as a toggle, so there is always a value to cycle through.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.DiameterSource)
        {
          IsNullable = false,
          IsToggle = true,
          Section = 5,
          Label = "DBH\r\nM/E"
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// F2 within five characters fits values such as 11.28, and 11.275 would show as 11.28.
    /// SlopeDistance uses the same format and length.
    /// </summary>
    public virtual ControlMetadata Distance
    {
      get
      {
        // Read-only; its value is not typed into this field.
        ControlMetadata c = new ControlMetadata(ClassMetadata.Distance)
        {
          Format = "F2",
          Label = "H. Dist",
          MaxLen = 5,
          ReadOnly = true,
          Section = 20,
          ToolTip = new TextToolTip("Enter the distance from plot center for the tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// MaxLen 1 limits the value to a single character. IsNullable false with IsToggle true matches
    /// DiameterSource and IsBrokenTop. Being virtual, a derived class can return a visible version.
    /// </summary>
    public virtual ButtonMetadata DistanceTarget
    {
      get
      {
        // Created as a toggle but hidden by default.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.DistanceTarget)
        {
          Label = "F/C",
          MaxLen = 1,
          Section = 20,
          IsNullable = false,
          IsToggle = true,
          IsVisible = false,
          ToolTip = new TextToolTip("Enter type of distance measurement.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Source toggle for the height value. IsNullable is not set here, unlike DiameterSource.
    /// </summary>
    public ButtonMetadata HeightSource
    {
      get
      {
        // The label uses the same IsGroundCall test as TotalHeight: "Ht" for a ground call and
        // "Len" otherwise. The source toggle and the value it qualifies therefore carry matching
        // wording when read under the same purpose.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.HeightSource)
        {
          IsToggle = true,
          Label = _DataGlobal.SitePurpose.IsGroundCall() ? 
            "Ht\r\nM/E" : 
            "Len\r\nM/E",
          Section = 5
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata HeightToLiveCrown
    {
      get
      {
        // Limited to two characters and shown only for the survey types in the filter, QA
        // included.
        ControlMetadata c = new ControlMetadata(ClassMetadata.HeightToLiveCrown)
        {
          HasTool = true,
          Label = "Ht. LC",
          MaxLen = 2,
          Section = 10,
          ToolTip = new TextToolTip("Enter the height to live crown."),
          VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Non-nullable toggle in the boring-height group, Section 15.
    /// </summary>
    public ButtonMetadata IsBrokenTop
    {
      get
      {
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.IsBrokenTop)
        {
          IsNullable = false,
          IsToggle = true,
          Label = "Brkn Tp",
          Section = 15
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// One of the single-letter Section 1 markers, with its meaning given in the tooltip: X extra,
    /// L leading, S second, O other, T top height and V veteran.
    /// </summary>
    public ControlMetadata IsExtraTree
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.IsExtraTree) 
        { 
          Label = "X", 
          Section = 1,
          ToolTip = new TextToolTip("Click to mark this tree as an extra tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Built without a ClassMetadata entry and never mapped; Property is set by hand and the field
    /// is read-only.
    /// </summary>
    public ControlMetadata IsInPlotCode
    {
      // This control never has a mapping to datasheet
      get
      {
        // CharType AlphaNumeric with MaxLen 1 means one letter or digit. The property name is
        // supplied by the string literal rather than by a ClassMetadata entry.
        return new ControlMetadata()
        {
          Property = "IsInPlotCode",
          Label = "In",
          MaxLen = 1,
          CharType = Utility.Strings.CharType.AlphaNumeric,
          ReadOnly = true
        };

      }
    }

    /// <summary>
    /// The only marker whose getter also sets Property by hand.
    /// </summary>
    public ControlMetadata IsLeadingSpeciesTree
    {
      get
      {
        // The initializer runs after the constructor, so this Property value replaces whatever the
        // ClassMetadata entry supplied. The mapping call then registers it.
        ControlMetadata c = new ControlMetadata(ClassMetadata.IsLeadingSpeciesTree)
        {
          Label = "L",
          Property = "IsLeadingSpeciesTree",
          Section = 1,
          ToolTip = new TextToolTip("Click to mark this tree as a leading species tree.")
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata IsOtherTree
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.IsOtherTree)
        {
          Label = "O", 
          Section = 1,
          ToolTip = new TextToolTip("Click to mark this tree as a other tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Banner-style control with an upper-case label and no Section. It is the only control in this
    /// class given a ForeColor.
    /// </summary>
    public ControlMetadata IsOutOfPlot
    {
      get
      {
        // ForeColor is taken from the shared Theme value, so this control changes with the theme
        // rather than with the survey type.
        ControlMetadata c = new ControlMetadata(ClassMetadata.IsOutOfPlot)
        {
          Label = "TREE is OUT OF PLOT",
          ForeColor = Theme.OutOfPlotTreeBackColor
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata IsSecondSpeciesTree
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.IsSecondSpeciesTree)
        {
          Label = "S",
          Section = 1,
          ToolTip = new TextToolTip("Click to mark this tree as a second species tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Toggle for age suitability, grouped with the age fields in Section 30.
    /// </summary>
    public ButtonMetadata IsSuitableForAge
    {
      get
      {
        // CodeToolTip takes a composite format string whose {0} placeholder receives a value. Only
        // IsSuitableForAge and IsSuitableForHeight use CodeToolTip here.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.IsSuitableForAge)
        {
          IsToggle = true,
          Label = "Age Suitable?",
          Section = 30,
          ToolTip = new CodeToolTip("Suitable For Age = {0}")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ButtonMetadata IsSuitableForHeight
    {
      get
      {
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.IsSuitableForHeight)
        {
          IsToggle = true,
          Label = "Height Suitable?",
          Section = 15,
          ToolTip = new CodeToolTip("Suitable For Height = {0}")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Toggle in Section 5, beside the diameter and height sources.
    /// </summary>
    public ButtonMetadata IsSuitableForSite
    {
      get
      {
        // Unlike the age and height suitability toggles, this one uses a fixed TextToolTip with no
        // placeholder.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.IsSuitableForSite)
        {
          IsToggle = true,
          Label = "SI Suitable?",
          Section = 5,
          ToolTip = new TextToolTip("Toggle to indicate if tree is suitable for site.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata IsTopHeightTree
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.IsTopHeightTree)
        {
          Label = "T",
          Section = 1,
          ToolTip = new TextToolTip("Click to mark this tree as a top height tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata IsVeteran
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.IsVeteran)
        {
          Label = "V",
          Section = 1,
          ToolTip = new TextToolTip("Click to mark this tree as a veteran tree.")
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata Layer
    {
      get
      {
        // Shown only on ground-call visits.
        ControlMetadata c = new ControlMetadata(ClassMetadata.Layer)
        {
          IsVisible = _DataGlobal.SitePurpose.IsGroundCall(),
          Label = "Lyr",
          Section = 25
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// The label starts with a line break so it lines up under the two-line headers of the other
    /// columns.
    /// </summary>
    public ControlMetadata LogAssessmentGrade0
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentGrade0)
        {
          Label = "\r\nGrade"
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Protected like grade slots 2 to 4; only slot 0 of the grade group is public.
    /// </summary>
    protected ControlMetadata LogAssessmentGrade1
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentGrade1)
        {
          Label = "\r\nGrade"
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentGrade2
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentGrade2)
        {
          Label = "\r\nGrade"
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentGrade3
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentGrade3)
        {
          Label = "\r\nGrade"
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentGrade4
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentGrade4)
        {
          Label = "\r\nGrade"
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Unlike the grade group, even slot 0 of the length group is protected. Every length slot uses
    /// the same label and tooltip.
    /// </summary>
    protected ControlMetadata LogAssessmentLength0
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentLength0)
        {
          Label = " Log\r\nLen", 
          ToolTip = new TextToolTip("Enter log length.")
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentLength1
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentLength1)
        {
          Label = " Log\r\nLen", 
          ToolTip = new TextToolTip("Enter log length.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentLength2
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentLength2)
        {
          Label = " Log\r\nLen", 
          ToolTip = new TextToolTip("Enter log length.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentLength3
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentLength3)
        {
          Label = " Log\r\nLen", 
          ToolTip = new TextToolTip("Enter log length.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentLength4
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentLength4)
        {
          Label = " Log\r\nLen", 
          ToolTip = new TextToolTip("Enter log length.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Each call builds a new metadata object and returns its grid, so callers never share one
    /// instance.
    /// </summary>
    public GridMetadata LogAssessments
    {
      // The grid comes from a new LogAssessmentsViewMetadata on each read. This getter does not
      // use the per-slot log assessment getters in this class.
      get { return new LogAssessmentsViewMetadata().LogAssessmentsGrid; }
    }

    /// <summary>
    /// The slot number in the label is one higher than the index, so index 0 shows as " 1 ".
    /// </summary>
    protected ControlMetadata LogAssessmentSound0
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound0)
        {
          Label = " 1 \r\nSnd", 
          ToolTip = new TextToolTip("Enter percent sound."),
          HasTool = true
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentSound1
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound1)
        {
          Label = " 2 \r\nSnd", 
          ToolTip = new TextToolTip("Enter percent sound."),
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata LogAssessmentSound2
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound2)
        {
          Label = " 3 \r\nSnd", 
          ToolTip = new TextToolTip("Enter percent sound."),
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Each sound slot binds to the matching LogAssessmentPercentSound entry. For example, this
    /// slot binds to LogAssessmentPercentSound3 and its label shows " 4 " over "Snd".
    /// </summary>
    protected ControlMetadata LogAssessmentSound3
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound3)
        {
          Label = " 4 \r\nSnd", 
          ToolTip = new TextToolTip("Enter percent sound."),
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }

    }

    protected ControlMetadata LogAssessmentSound4
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.LogAssessmentPercentSound4)
        {
          Label = " 5 \r\nSnd", 
          ToolTip = new TextToolTip("Enter percent sound."),
          HasTool = true
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata LogAssessmentsSummary
    {
      get
      {
        // Visible when IsCmi or IsNfi is true. It is returned without a mapping call, so reading
        // it registers nothing.
        return new ControlMetadata(ClassMetadata.LogAssessmentsSummary)
        {
          IsVisible = _DataGlobal.SitePurpose.IsCmi() ||
            _DataGlobal.SitePurpose.IsNfi()
        };
      }
    }

    public virtual ControlMetadata NearTreeNumber
    {
      get
      {
        // Read-only and shown only under the PSP filter.
        ControlMetadata c = new ControlMetadata(ClassMetadata.NearTreeNumber)
        {
          Label = "Near #", 
          MaxLen = 3, 
          Section = 25, 
          ReadOnly = true,
          VisibilityFilter = SiteVisitFilter.Psp, 
          ToolTip = new TextToolTip("Near Tree Number.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ButtonMetadata MeasurementAnomaly
    {
      get
      {
        // Visible only when a site purpose is set, site-tree-only views and candidate selection
        // are off, the visit is not a ground call and it is not a site-tree-only visit. A null
        // SitePurpose hides the button before any other check runs.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.MeasurementAnomaly)
        {
          HasTool = true, 
          Section = 25,
          IsVisible = _DataGlobal.SitePurpose.HasValue &&
            !(Global.OnlyShowSiteTrees || _Global.SelectingSiteTreeCandidates) &&
            !_DataGlobal.SitePurpose.IsGroundCall() &&
            _DataGlobal.SitePurpose != SitePurpose.S
        };

        // The mapping is added whether or not the button is visible, so hidden reads still
        // register the entry.
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Office age entry in Section 15, beside the boring-height fields rather than with the Section
    /// 30 ages.
    /// </summary>
    public ControlMetadata MicroscopeAge
    {
      get
      {
        // MaxLen 4 matches BoringAge, so field and office ages take the same width. This getter
        // sets no NumericType.
        ControlMetadata c = new ControlMetadata(ClassMetadata.MicroscopeAge)
        {
          Label = "Office Age",
          MaxLen = 4,
          Section = 15
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Tree number, first in the Section 1 group. Being virtual, a derived view can change it.
    /// </summary>
    public virtual ControlMetadata Number
    {
      get
      {
        // MaxLen 4 allows tree numbers up to four characters, for example 1023.
        ControlMetadata c = new ControlMetadata(ClassMetadata.Number)
        {
          Label = "Tree #", 
          MaxLen = 4,
          Section = 1,
          ToolTip = new TextToolTip("Enter the tree number.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Read-only and never added to the name/property mapping.
    /// </summary>
    public virtual ControlMetadata PlotMeasurementTypeName
    {
      get
      {
        return new ControlMetadata(ClassMetadata.PlotMeasurementTypeName)
        {
          ReadOnly = true, 
          MaxLen = 3,
          Section = 1,
          ToolTip = new TextToolTip("The plot the tree is on.")
        };
      }
    }

    /// <summary>
    /// Prorated length entry in Section 25.
    /// </summary>
    public virtual ControlMetadata ProratedLength
    {
      get
      {
        // F1 within four characters fits values such as 12.4, and 12.35 would show as 12.4.
        ControlMetadata c = new ControlMetadata(ClassMetadata.ProratedLength)
        {
          Format = "F1",
          Label = "Prorate Length",
          MaxLen = 4,
          Section = 25,
          ToolTip = new TextToolTip("Enter the prorated length (cm).")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public virtual ControlMetadata ProratedRingCount
    {
      get
      {
        // Same four-character width and Section as ProratedLength, but no Format is set.
        ControlMetadata c = new ControlMetadata(ClassMetadata.ProratedRingCount)
        {
          Label = "Pro Cnt",
          MaxLen = 4,
          Section = 25,
          ToolTip = new TextToolTip("Enter the prorated ring count.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// For example, with OnlyShowSiteTrees true and a purpose where IsVri is false, notAvailable is
    /// true, so the quadrant shows and DefaultNotAllowed is true. With a VRI purpose, or with both
    /// site-tree flags false, both settings are false.
    /// </summary>
    public ControlMetadata Quadrant
    {
      get
      {
        // The quadrant is offered only while site trees are shown or site-tree candidates are
        // being picked, and never on VRI visits. The same flag drives DefaultNotAllowed and
        // IsVisible, so the field is either shown with no default or hidden.
        bool notAvailable = (_Global.OnlyShowSiteTrees ||
            _Global.SelectingSiteTreeCandidates) &&
            !_DataGlobal.SitePurpose.IsVri();

        // When notAvailable is false the control is hidden and a default is allowed; both settings
        // come from the one flag and change together.
        ControlMetadata c = new ControlMetadata(ClassMetadata.Quadrant)
        {
          DefaultNotAllowed = notAvailable,
          Section = 1,
          ToolTip = new TextToolTip("The cardinal quadrant."),
          IsVisible = notAvailable
        };
        
        // Mapped even when hidden, so the quadrant stays linked to its property on visits where it
        // is not shown.
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Residual toggle in Section 1. Being virtual, a derived view can change its visibility rule.
    /// </summary>
    public virtual ButtonMetadata ResidualCode
    {
      get
      {
        // Hidden when IsGroundCall is true, the opposite of the rule on Layer. With the same
        // purpose, one of the two is shown and the other hidden.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.ResidualCode)
        {
          IsToggle = true,
          Label = "Res",
          Section = 1,
          ToolTip = new TextToolTip("Click to indicate if a residual tree."),
          IsVisible = !_DataGlobal.SitePurpose.IsGroundCall()
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Toggle whose label names the three markers L, S and O, which match IsLeadingSpeciesTree,
    /// IsSecondSpeciesTree and IsOtherTree.
    /// </summary>
    public ButtonMetadata SetLeadingSpeciesType
    {
      get
      {
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.SetLeadingSpeciesType)
        {
          IsToggle = true,
          Label = "L,S,O?",
          Section = 1,
          ToolTip = new TextToolTip("Click to mark this tree as a leqa tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Shares its tooltip text with IsTopHeightTree, but it is a toggle button rather than a plain
    /// control.
    /// </summary>
    public ButtonMetadata SetTopHeightTree
    {
      get
      {
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.SetTopHeightTree)
        {
          IsToggle = true,
          Label = "Top?",
          Section = 1,
          ToolTip = new TextToolTip("Click to mark this tree as a top height tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Severity labels number the rows from 1, so index 0 shows as "1".
    /// </summary>
    public ControlMetadata SeverityRatingValue0
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.SeverityRatingValue0)
        {
          Label = "1\r\nSev",
          ToolTip = new TextToolTip("Enter the severity rating.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Every severity slot is public, unlike the damage agent and log assessment slots, where slots
    /// beyond 0 are protected.
    /// </summary>
    public ControlMetadata SeverityRatingValue1
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.SeverityRatingValue1)
        {
          Label = "2\r\nSev",
          ToolTip = new TextToolTip("Enter the severity rating.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata SeverityRatingValue2
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.SeverityRatingValue2)
        {
          Label = "3\r\nSev",
          ToolTip = new TextToolTip("Enter the severity rating.")
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata SeverityRatingValue3
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.SeverityRatingValue3)
        {
          Label = "4\r\nSev",
          ToolTip = new TextToolTip("Enter the severity rating.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata SeverityRatingValue4
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.SeverityRatingValue4)
        {
          Label = "5\r\nSev",
          ToolTip = new TextToolTip("Enter the severity rating.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Same one-character width and Section as TaggingSectorNumber, but visibility comes from IsPsp
    /// and a default is not blocked here.
    /// </summary>
    public ControlMetadata SiteSectorNumber
    {
      get
      {
        // Shown only on PSP visits.
        ControlMetadata c = new ControlMetadata(ClassMetadata.SiteSectorNumber)
        {
          Label = "Site\r\nSector",
          MaxLen = 1,
          Section = 1,
          ToolTip = new TextToolTip("Enter the site sector number."),
          IsVisible = _DataGlobal.SitePurpose.IsPsp()
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// MaxLen 3 allows values such as 45 or 120. HasTool is explicitly false, as on SlopeDistance.
    /// </summary>
    public virtual ControlMetadata Slope
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.Slope)
        {
          HasTool = false,
          Label = "Slope\r\n%",
          MaxLen = 3,
          Section = 20,
          ToolTip = new TextToolTip("Enter the Slope % from plot center to the tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Shares the tooltip text of Distance. Distance is read-only, while this field sets no
    /// ReadOnly value.
    /// </summary>
    public virtual ControlMetadata SlopeDistance
    {
      get
      {
        // Two decimals, up to five characters, for example 12.34.
        ControlMetadata c = new ControlMetadata(ClassMetadata.SlopeDistance)
        {
          Format = "F2",
          HasTool = false,
          Label = "Slope\r\nDist.",
          MaxLen = 5,
          Section = 20,
          ToolTip = new TextToolTip("Enter the distance from plot center for the tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public virtual ControlMetadata Species
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.Species)
        {
          HasTool = true,
          Label = "Species",
          Section = 1
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Virtual, unlike SiteSectorNumber, so a derived view can change the sector rule.
    /// HasTaggingSector is called once for each of the two settings.
    /// </summary>
    public virtual ControlMetadata TaggingSectorNumber
    {
      get
      {
        // A purpose that has a tagging sector both shows the field and forbids a default, so the
        // value must be entered.
        ControlMetadata c = new ControlMetadata(ClassMetadata.TaggingSectorNumber)
        {
          Label = "Tagging\r\nSector",
          MaxLen = 1,
          Section = 1,
          ToolTip = new TextToolTip("Enter the tagging sector number."),
          DefaultNotAllowed = _DataGlobal.SitePurpose.HasTaggingSector(),
          IsVisible = _DataGlobal.SitePurpose.HasTaggingSector()
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Section 30 age field with no tooltip or numeric type set here.
    /// </summary>
    public ControlMetadata TotalAge
    {
      get
      {
        // MaxLen 3 is one character shorter than BoringAge and MicroscopeAge, so 245 fits and 1250
        // does not.
        ControlMetadata c = new ControlMetadata(ClassMetadata.TotalAge)
        {
          Label = "Total Age",
          MaxLen = 3,
          Section = 30
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Gives only a one-decimal format; there is no label and no mapping here.
    /// </summary>
    public virtual ControlMetadata TotalExposedBark
    {
      get { return new ControlMetadata(ClassMetadata.TotalExposedBark) { Format = "F1" }; }
    }

    /// <summary>
    /// Total height or length value in Section 5. Being virtual, a derived view can change it.
    /// </summary>
    public virtual ControlMetadata TotalHeight
    {
      get
      {
        // F1 within four characters, for example 23.46 shows as 23.5. The label uses the
        // IsGroundCall test shared with HeightSource.
        ControlMetadata c = new ControlMetadata(ClassMetadata.TotalHeight)
        {
          Format = "F1",
          HasTool = true,
          Label = _DataGlobal.SitePurpose.IsGroundCall() ? "Ht" : "Len",
          MaxLen = 4,
          Section = 5,
          ToolTip = new TextToolTip("Enter the total height of the tree.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Each call builds a new metadata object and returns its grid, so callers never share one
    /// instance.
    /// </summary>
    public GridMetadata TreeDamages
    {
      get { return new TreeDamagesViewMetadata().TreeDamagesGrid; }
    }

    /// <summary>
    /// Two-line label "L/D" over "S/F". Neither toggle nor nullability is set in this getter.
    /// </summary>
    public ButtonMetadata TreeExtantStance
    {
      get
      {
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.TreeExtantStance)
        {
          Label = "L/D\r\nS/F",
          Section = 1
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Indexes 0 and 1 are public and 2 to 4 are protected; every slot uses the same label and tool
    /// setting.
    /// </summary>
    public ControlMetadata TreeLossIndicatorCode0
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode0)
        {
          Label = "Loss\r\nInd", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public ControlMetadata TreeLossIndicatorCode1
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode1)
        {
          Label = "Loss\r\nInd", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// From slot 2 on, the loss indicator codes are protected.
    /// </summary>
    protected ControlMetadata TreeLossIndicatorCode2
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode2)
        {
          Label = "Loss\r\nInd", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorCode3
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode3)
        {
          Label = "Loss\r\nInd", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorCode4
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorCode4)
        {
          Label = "Loss\r\nInd", 
          HasTool = true
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Frequency and To columns show only under the CMI/NFI filter, which includes QA, while the
    /// From/Loc column has no filter.
    /// </summary>
    protected ControlMetadata TreeLossIndicatorFrequency0
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency0)
        {
          Label = "\r\nFreq",
          ToolTip = new TextToolTip("Enter the frequency."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Same filter, label and tooltip as slot 0; only the bound ClassMetadata entry differs.
    /// </summary>
    protected ControlMetadata TreeLossIndicatorFrequency1
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency1)
        {
          Label = "\r\nFreq",
          ToolTip = new TextToolTip("Enter the frequency."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorFrequency2
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency2)
        {
          Label = "\r\nFreq",
          ToolTip = new TextToolTip("Enter the frequency."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorFrequency3
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency3)
        {
          Label = "\r\nFreq",
          ToolTip = new TextToolTip("Enter the frequency."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorFrequency4
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrequency4)
        {
          Label = "\r\nFreq",
          ToolTip = new TextToolTip("Enter the frequency."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorFrom0
    {
      get
      {
        // Read once so the label, format and tooltip all describe the same survey type.
        bool isPsp = _DataGlobal.SitePurpose.IsPsp();

        // On PSP this column holds a location code with no number format; on other types it is a
        // "from" measurement shown to one decimal, for example 3.25 shows as 3.3. The digit at the
        // start of the label gives the row number, 1 to 5.
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom0)
        {
          Label = "1\r\n" + (isPsp ? "Loc." : "From"), 
          Format = isPsp ? null : "F1",
          ToolTip = new TextToolTip(isPsp ? "Enter the location code." : "Enter the from measurement.")
        };
        
        AddNamePropertyMapping(c);

        return c;
      }
    }

    /// <summary>
    /// Same rule as slot 0 with row number 2. For example, when IsPsp is true the label is "2" over
    /// "Loc." and Format is null; otherwise it is "2" over "From" with F1.
    /// </summary>
    protected ControlMetadata TreeLossIndicatorFrom1
    {
      get
      {
        bool isPsp = _DataGlobal.SitePurpose.IsPsp();

        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom1)
        {
          Label = "2\r\n" + (isPsp ? "Loc." : "From"),
          Format = isPsp ? null : "F1",
          ToolTip = new TextToolTip(isPsp ? "Enter the location code." : "Enter the from measurement.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorFrom2
    {
      get
      {
        bool isPsp = _DataGlobal.SitePurpose.IsPsp();

        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom2)
        {
          Label = "3\r\n" + (isPsp ? "Loc." : "From"),
          Format = isPsp ? null : "F1",
          ToolTip = new TextToolTip(isPsp ? "Enter the location code." : "Enter the from measurement.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorFrom3
    {
      get
      {
        bool isPsp = _DataGlobal.SitePurpose.IsPsp();

        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom3)
        {
          Label = "4\r\n" + (isPsp ? "Loc." : "From"),
          Format = isPsp ? null : "F1",
          ToolTip = new TextToolTip(isPsp ? "Enter the location code." : "Enter the from measurement.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorFrom4
    {
      get
      {
        bool isPsp = _DataGlobal.SitePurpose.IsPsp();

        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorFrom4)
        {
          Label = "5\r\n" + (isPsp ? "Loc." : "From"), 
          Format = isPsp ? null : "F1",
          ToolTip = new TextToolTip(isPsp ? "Enter the location code." : "Enter the from measurement.")
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Each call builds a new metadata object and returns its grid, so callers never share one
    /// instance.
    /// </summary>
    public GridMetadata TreeLossIndicators
    {
      get { return new TreeLossIndicatorVmsViewMetadata().TreeLossIndicatorsGrid; }
    }

    /// <summary>
    /// No label or section is set here; the summary is shown as ClassMetadata defines it.
    /// </summary>
    public ControlMetadata TreeLossIndicatorsSummary
    {
      get { return new ControlMetadata(ClassMetadata.TreeLossIndicatorsSummary); }
    }

    /// <summary>
    /// The To column is F1 for every survey type, unlike the From column, whose format depends on
    /// IsPsp. On a PSP visit, From has no format while To keeps one decimal wherever its filter
    /// lets it show.
    /// </summary>
    protected ControlMetadata TreeLossIndicatorTo0
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo0)
        {
          Label = "\r\nTo", 
          Format = "F1",
          ToolTip = new TextToolTip("Enter the to measurement."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorTo1
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo1)
        {
          Label = "\r\nTo",
          Format = "F1",
          ToolTip = new TextToolTip("Enter the to measurement."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorTo2
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo2)
        {
          Label = "\r\nTo",
          Format = "F1",
          ToolTip = new TextToolTip("Enter the to measurement."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorTo3
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo3)
        {
          Label = "\r\nTo",
          Format = "F1",
          ToolTip = new TextToolTip("Enter the to measurement."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    protected ControlMetadata TreeLossIndicatorTo4
    {
      get
      {
        ControlMetadata c = new ControlMetadata(ClassMetadata.TreeLossIndicatorTo4)
        {
          Label = "\r\nTo",
          Format = "F1",
          ToolTip = new TextToolTip("Enter the to measurement."),
          VisibilityFilter = SiteVisitFilter.CmiNfiIncludeQa
        };

        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Section 17 is used by no other control in this class.
    /// </summary>
    public ButtonMetadata TreeSiteTypes
    {
      get
      {
        // CanUndo is off and no name/property mapping is added, so this button starts an action
        // and edits no tree field.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.TreeSiteTypes)
        {
          CanUndo = false,
          Label = "Alt-F5 Sample (TL)",
          Section = 17,
          ToolTip = new TextToolTip("Click to edit site.")
        };
        
        return c;
      }
    }

    /// <summary>
    /// For example, a purpose where IsNfi is true shows the button unless the purpose equals
    /// SitePurpose.F, which the last check excludes even when an earlier check passed.
    /// </summary>
    public virtual ButtonMetadata WalkthroughCode
    {
      get
      {
        // Shown for CMI, early YSM and NFI visits, but never on the free-tree visit purpose, even
        // when that purpose would pass one of the earlier checks.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.WalkthroughCode)
        {
          IsToggle = true,
          Label = "Walk F9",
          Section = 1,
          IsVisible = (_DataGlobal.SitePurpose.IsCmi() ||
            _DataGlobal.SitePurpose.IsEarlyYsm() ||
            _DataGlobal.SitePurpose.IsNfi()) &&
            _DataGlobal.SitePurpose != SitePurpose.F
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    /// <summary>
    /// Visibility comes from UsesPlantedTreeFlag, independent of the Q test. On a purpose that
    /// shows the toggle but is not Q, the button is visible yet disabled and read-only.
    /// </summary>
    public ButtonMetadata IsPlanted
    {
      get
      {
        // Enabled and ReadOnly both follow whether the visit is Qa, so the toggle is editable only
        // on Qa visits and locked on every other survey type where it shows.
        ButtonMetadata c = new ButtonMetadata(ClassMetadata.IsPlanted)
        {
          // Leaving editing enabled so users can correct any obvious errors
          Enabled = _DataGlobal.SitePurpose == SitePurpose.Q,
          ReadOnly = _DataGlobal.SitePurpose != SitePurpose.Q,
          IsNullable = false,
          IsToggle = true,
          Label = "Plan\r\nted?",
          Section = 1,
          IsVisible = _DataGlobal.SitePurpose.UsesPlantedTreeFlag()
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }

    public virtual ControlMetadata WoodCondition
    {
      get
      {
        // Shown only on NFI visits.
        ControlMetadata c = new ControlMetadata(ClassMetadata.WoodCondition)
        {
          HasTool = true,
          IsVisible = _DataGlobal.SitePurpose.IsNfi(),
          Label = "Wood",
          Section = 20
        };
        
        AddNamePropertyMapping(c);
        return c;
      }
    }
  }
}
