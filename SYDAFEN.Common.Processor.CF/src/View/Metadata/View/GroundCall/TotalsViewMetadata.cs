/*
 * Describes the Ground Call totals view: its save and error messages, plus six controls for dead,
 * live and total basal area and density. Each getter builds a new ControlMetadata from the
 * matching class metadata member, so changes made to a returned object are gone on the next get.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
  public class TotalsViewMetadata : ClassViewMetadata<TotalsVmMetadata>
  {
    public TotalsViewMetadata()
    {
      ErrorMsg = "Unable to save the Ground Call data.";
      // The same text serves as both label and tag, and the tooltip shows it.
      Label = Tag = "Totals";
      ToolTip = new TextToolTip(Label);
      SaveMsg = "Saving Totals ...";
    }

    #region Controls

    public ControlMetadata DeadBasalArea
    {
      get
      {
        // The "\r\n" splits the heading over two lines. The tooltip uses the control's Name, not
        // this label, and the five getters below follow the same pattern.
        var metData = new ControlMetadata(ClassMetadata.DeadBasalArea) {Label = "Dead\r\nBA"};
        metData.ToolTip = new TextToolTip(metData.Name);
        return metData;
      }
    }

    public ControlMetadata DeadDensity
    {
      get
      {
        var metData = new ControlMetadata(ClassMetadata.DeadDensity) {Label = "Dead\r\nSPH"};
        metData.ToolTip = new TextToolTip(metData.Name);
        return metData;
      }
    }

    public ControlMetadata LiveBasalArea
    {
      get
      {
        var metData = new ControlMetadata(ClassMetadata.LiveBasalArea) {Label = "Live\r\nBA"};
        metData.ToolTip = new TextToolTip(metData.Name);
        return metData;
      }
    }

    public ControlMetadata LiveDensity
    {
      get
      {
        var metData = new ControlMetadata(ClassMetadata.LiveDensity) {Label = "Live\r\nSPH"};
        metData.ToolTip = new TextToolTip(metData.Name);
        return metData;
      }
    }

    public ControlMetadata TotalBasalArea
    {
      get
      {
        var metadata = new ControlMetadata(ClassMetadata.TotalBasalArea) {Label = "Total\r\nBA"};
        metadata.ToolTip = new TextToolTip(metadata.Name);
        return metadata;
      }
    }

    public ControlMetadata TotalDensity
    {
      get
      {
        var metData = new ControlMetadata(ClassMetadata.TotalDensity) {Label = "Total\r\nSPH"};
        metData.ToolTip = new TextToolTip(metData.Name);
        return metData;
      }
    }

    #endregion
  }
}
