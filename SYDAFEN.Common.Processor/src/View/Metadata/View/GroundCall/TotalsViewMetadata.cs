/*
 * Display metadata for the Totals section of a Ground Call. The constructor sets the save and
 * error messages, the label, tag and tooltip. Each property getter builds a new ControlMetadata
 * from the matching ClassMetadata member, with a two-line label and a tooltip showing the
 * control's Name. A fresh object is built on every read, so changes to one returned instance are
 * not kept.
 */
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall {
    public class TotalsViewMetadata : ClassViewMetadata<TotalsVmMetadata> {
        public TotalsViewMetadata() {
            ErrorMsg = "Unable to save the Ground Call data.";
            Label = "Totals";
            // Tag and the section tooltip both repeat Label, so all three show "Totals".
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Totals ...";
        }

        /// <summary>
        /// The tooltip needs the Name of the finished control, so it is set after construction
        /// instead of inside the initializer.
        /// </summary>
        public ControlMetadata DeadBasalArea { get {
            // "\r\n" puts the label on two lines in the column header.
            var ctrl =  new ControlMetadata(ClassMetadata.DeadBasalArea) {
                Label = "Dead\r\nBA",
            };
            ctrl.ToolTip = new TextToolTip(ctrl.Name);
            return ctrl;
        } }

        /// <summary>
        /// Same pattern as DeadBasalArea; a new instance on every read.
        /// </summary>
        public ControlMetadata DeadDensity { get {
            var ctrl =  new ControlMetadata(ClassMetadata.DeadDensity) {
                Label = "Dead\r\nSPH",
            };
            ctrl.ToolTip = new TextToolTip(ctrl.Name);
            return ctrl;
        } }
        /// <summary>
        /// Same pattern as DeadBasalArea, for the live value.
        /// </summary>
        public ControlMetadata LiveBasalArea { get {
            var ctrl =  new ControlMetadata(ClassMetadata.LiveBasalArea) {
                Label = "Live\r\nBA",
            };
            ctrl.ToolTip = new TextToolTip(ctrl.Name);
            return ctrl;
        } }
        public ControlMetadata LiveDensity { get {
            var ctrl =  new ControlMetadata(ClassMetadata.LiveDensity) {
                Label = "Live\r\nSPH",
            };
            ctrl.ToolTip = new TextToolTip(ctrl.Name);
            return ctrl;
        } }
        /// <summary>
        /// Same pattern again for the total basal area.
        /// </summary>
        public ControlMetadata TotalBasalArea { get {
            var ctrl =  new ControlMetadata(ClassMetadata.TotalBasalArea) {
                Label = "Total\r\nBA",
            };
            ctrl.ToolTip = new TextToolTip(ctrl.Name);
            return ctrl;
        } }
        /// <summary>
        /// Same pattern again for the total density.
        /// </summary>
        public ControlMetadata TotalDensity { get {
            var ctrl =  new ControlMetadata(ClassMetadata.TotalDensity) {
                Label = "Total\r\nSPH",
            };
            ctrl.ToolTip = new TextToolTip(ctrl.Name);
            return ctrl;
        } }
    }
}
