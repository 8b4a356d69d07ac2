/*
 * Adapts the inherited tree-detail controls for a site-tree view: each override reads the base
 * metadata, disables it and, in most cases, relabels it or moves it to another section. Two extra
 * age-core controls are built from the class metadata and registered through
 * AddNamePropertyMapping on every read, and StemMap is a plain named label. TaggingSectorNumber is
 * the one control whose visibility is also changed, based on the site purpose.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;

#pragma warning disable 1591
namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class SiteTreeViewMetadata : TreeDetailsViewMetadata
    {
        public ControlMetadata AgeCoreMissedYears
        {
            get
            {
                // Each get builds a new control and calls AddNamePropertyMapping again, so
                // repeated reads repeat the registration.
                var cm = new ControlMetadata(ClassMetadata.AgeCoreMissedYears) {Section = 1};
                AddNamePropertyMapping(cm);
                return cm;
            }
        }

        public ControlMetadata AgeCoreMissedYearsLab
        {
            get
            {
                var cm = new ControlMetadata(ClassMetadata.AgeCoreMissedYearsLab) {Section = 1};
                AddNamePropertyMapping(cm);
                return cm;
            }
        }

        public override ControlMetadata Azimuth
        {
            get
            {
                var azimuth = base.Azimuth;
                azimuth.Label = "Azimuth";
                azimuth.Section = 10;
                azimuth.Enabled = false;
                return azimuth;
            }
        }

        public override ControlMetadata Diameter
        {
            get
            {
                var treeme = base.Diameter;
                treeme.Enabled = false;
                return treeme;
            }
        }

        public override ButtonMetadata CrownClass
        {
            get
            {
                var treecc = base.CrownClass;
                treecc.Label = "Crown Class";
                treecc.Section = 5;
                treecc.Enabled = false;
                return treecc;
            }
        }

        public override ControlMetadata Distance
        {
            get
            {
                var distance = base.Distance;
                distance.Label = "Distance";
                distance.Enabled = false;
                // Unlike the other overrides, this one also sets ReadOnly, to false, alongside
                // disabling the control.
                distance.ReadOnly = false;
                return distance;
            }
        }

        public override ControlMetadata Number
        {
            get
            {
                var number = base.Number;
                number.Label = "Tree No.";
                number.Section = 5;
                number.Enabled = false;
                return number;
            }
        }

        public override ControlMetadata Species
        {
            get
            {
                var treesp = base.Species;
                // HasTool is cleared only here and on TotalHeight.
                treesp.HasTool = false;
                treesp.Section = 5;
                treesp.Enabled = false;
                return treesp;
            }
        }

        public ControlMetadata StemMap => new ControlMetadata {Label = "Stem Map:", Name = "StemMap"};

        public override ControlMetadata TaggingSectorNumber
        {
            get
            {
                var taggingSector = base.TaggingSectorNumber;
                taggingSector.Enabled = false;
                // Visibility is only widened here: a control the base already shows stays shown,
                // and a site purpose for which IsPsp is true shows it even when the base does not.
                taggingSector.IsVisible = taggingSector.IsVisible.IsNullableTrue() ||
                                          _DataGlobal.SitePurpose.IsPsp();
                return taggingSector;
            }
        }

        public override ControlMetadata TotalHeight
        {
            get
            {
                var treeht = base.TotalHeight;
                treeht.HasTool = false;
                // The total-height control is relabelled Length in this view and placed in section
                // 15.
                treeht.Label = "Length";
                treeht.Section = 15;
                treeht.Enabled = false;
                return treeht;
            }
        }
    }
}
