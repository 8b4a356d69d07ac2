/*
 * Edits the calibration call held by `_Global` through eight text boxes and a grid of
 * non-vegetated covers. `SetMetadata` creates the grid on first use and applies view metadata to
 * every label, box and the grid. `OnLoad` points the grid at the call's Id and then binds all
 * controls, between `PreOnLoad` and `PostOnLoad`. `OnLoad` uses the grid without creating it, so
 * `SetMetadata` must have run first. Saving, validation and dirty state all come from `_Global`
 * and the call object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Mobile.UI.Forms.Core;

namespace SYDAFEN.Mobile.UI.Forms.GroundCall
{
  public partial class FormCalibrationCall : EditMetadataForm
  {
    /// <summary>
    /// Builds the designer controls at once; the injected constructor leaves that to the
    /// `Initialize` override.
    /// </summary>
    public FormCalibrationCall( ) : base( )
    {
      InitializeComponent( );
    }

    public FormCalibrationCall( IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult ) : base( domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult )
    {
    }

    /// <summary>
    /// Read from `_Global` on every access and never cached, so each member works on whichever call
    /// `_Global` holds at that moment.
    /// </summary>
    private CalibrationCall CalibrationCall
    {
      get
      {
        return _Global.CalibrationCall;
      }
    }

    /// <summary>
    /// Combines the call's own ids with those of its non-vegetated covers. `ToList` makes the
    /// result a fixed snapshot rather than a lazy query that re-reads both collections.
    /// </summary>
    public override IEnumerable<Guid> InstanceIds
    {
      get
      {
        return CalibrationCall.InstanceIds.Concat( CalibrationCall.NonVegetatedCovers.InstanceIds ).ToList( );
      }
    }

    /// <summary>
    /// Dirtiness comes only from the call's `MustSave` flag; the form keeps no edit state of its
    /// own.
    /// </summary>
    protected override bool IsDirty
    {
      get
      {
        bool result = CalibrationCall.MustSave;
        return result;
      }
    }

    /// <summary>
    /// Direct cast, so it throws `InvalidCastException` if the base holds metadata of any other
    /// type.
    /// </summary>
    protected CalibrationCallViewMetadata Metadata
    {
      get
      {
        return ( CalibrationCallViewMetadata ) _Metadata;
      }
    }

    public override string View
    {
      get
      {
        return "Ground Call Ecology";
      }
    }

    /// <summary>
    /// All text boxes share one `BindingSource` so they track the same object. The grid instead
    /// gets the cover collection, cast to `IdSelfTrackingCollection`, which throws if its runtime
    /// type differs.
    /// </summary>
    private void BindSource( )
    {
      var bindingSource = new System.Windows.Forms.BindingSource( )
      {
        DataSource = CalibrationCall
      };

      _tbSitePositionMeso.Bind( bindingSource );
      _tbShrubHeight.Bind( bindingSource );
      _tbShrubCrownClosurePercent.Bind( bindingSource );
      _tbHerbCoverType.Bind( bindingSource );
      _tbHerbCoverPercent.Bind( bindingSource );
      _tbBryoidCoverPercent.Bind( bindingSource );
      _tbSoilMoistureRegime.Bind( bindingSource );
      _tbSoilNutrientRegime.Bind( bindingSource );
      _dgvNonVegetatedCovers.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.NonVegetatedCover>)CalibrationCall.NonVegetatedCovers);
    }

    /// <summary>
    /// Designer controls are built before `base.Initialize` runs, so they already exist when the
    /// base initializes.
    /// </summary>
    protected override void Initialize( )
    {
      InitializeComponent( );

      base.Initialize( );
    }

    /// <summary>
    /// Returns true whatever the base returned, after moving to the home or validation-results
    /// view.
    /// </summary>
    protected override bool OnEsc( )
    {
      base.OnEsc( );

      ViewManager.ShowHomeOrValidationResults( );

      return true;
    }

    protected override void OnLoad( object sender, EventArgs e )
    {
      PreOnLoad( );

      base.OnLoad( sender, e );

      // The grid receives the owning call's Id before `BindSource` hands it the cover collection.
      _dgvNonVegetatedCovers.CalibrationCallId = CalibrationCall.Id;

      BindSource( );

      PostOnLoad( );
    }

    protected override bool OnSave( )
    {
      // Passes `_Global`'s save result straight through.
      bool result = _Global.SaveCalibrationCall( );
      return result;
    }

    protected override bool OnValidate( )
    {
      // Passes `_Global`'s validation result straight through.
      bool result = _Global.ValidateCalibrationCall( );
      return result;
    }

    protected override void SetMetadata( )
    {
      // The grid must exist before the last line of this method applies the grid metadata,
      // otherwise `_dgvNonVegetatedCovers` would be null there.
      CreateNonVegGrid( );

      base.SetMetadata( );

      // Section Labels 
      _lblShrubs.SetMetadata( this.Metadata.LblShrubs );
      _lblHerbs.SetMetadata( this.Metadata.LblHerbs );
      _lblSoilRegime.SetMetadata( this.Metadata.LblSoilRegime );

      // Field Labels 
      _lblSitePositionMeso.SetMetadata( this.Metadata.SitePositionMeso );
      _tbSitePositionMeso.SetMetadata( this.Metadata.SitePositionMeso );

      _lblShrubHeight.SetMetadata( this.Metadata.ShrubHeight );
      _tbShrubHeight.SetMetadata( this.Metadata.ShrubHeight );

      _lblShrubCrownClosurePercent.SetMetadata( this.Metadata.ShrubCrownClosurePercent );
      _tbShrubCrownClosurePercent.SetMetadata( this.Metadata.ShrubCrownClosurePercent );

      _lblHerbCoverType.SetMetadata( this.Metadata.HerbCoverType );
      _tbHerbCoverType.SetMetadata( this.Metadata.HerbCoverType );

      _lblHerbCoverPercent.SetMetadata( this.Metadata.HerbCoverPercent );
      _tbHerbCoverPercent.SetMetadata( this.Metadata.HerbCoverPercent );

      _lblBryoidCoverPercent.SetMetadata( this.Metadata.BryoidCoverPercent );
      _tbBryoidCoverPercent.SetMetadata( this.Metadata.BryoidCoverPercent );

      _lblSoilMoistureRegime.SetMetadata( this.Metadata.SoilMoistureRegime );
      _tbSoilMoistureRegime.SetMetadata( this.Metadata.SoilMoistureRegime );

      _lblSoilNutrientRegime.SetMetadata( this.Metadata.SoilNutrientRegime );
      _tbSoilNutrientRegime.SetMetadata( this.Metadata.SoilNutrientRegime );
      _dgvNonVegetatedCovers.SetMetadata( this.Metadata.MomVegetatedCoverGrid );
    }
    /// <summary>
    /// The grid is built in code and placed over the hidden `lblGridLocation` label. For example,
    /// that label at (440,109) sized 110x368 gives the grid the same bounds, so moving or resizing
    /// the label in the designer moves the grid. The null check turns repeat calls into no-ops, so
    /// only one grid is ever added to `Controls`.
    /// </summary>
    private void CreateNonVegGrid( )
    {
      if ( _dgvNonVegetatedCovers == null )
      {
        _dgvNonVegetatedCovers = new SYDAFEN.Common.Grid.GroundCall.NonVegetatedCoversGrid( );
        ( ( System.ComponentModel.ISupportInitialize )( _dgvNonVegetatedCovers ) ).BeginInit( );
        _dgvNonVegetatedCovers.Location = new System.Drawing.Point( this.lblGridLocation.Location.X, this.lblGridLocation.Location.Y );
        _dgvNonVegetatedCovers.Name = "_dgvNonVegetatedCovers";
        _dgvNonVegetatedCovers.Size = new System.Drawing.Size( this.lblGridLocation.Size.Width, this.lblGridLocation.Size.Height );
        // `BeginInit`/`EndInit` bracket the property setup and the add to `Controls`.
        _dgvNonVegetatedCovers.TabIndex = 14;

        this.Controls.Add( _dgvNonVegetatedCovers );

        ( ( System.ComponentModel.ISupportInitialize )( _dgvNonVegetatedCovers ) ).EndInit( );
      }
    }
  }
}
