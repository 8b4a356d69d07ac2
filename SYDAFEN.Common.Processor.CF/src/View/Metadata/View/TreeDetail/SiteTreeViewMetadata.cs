/*
 * Adapts the tree detail view for site trees. Most inherited controls are taken from the base
 * getter, disabled, and relabelled or moved into sections 1, 5, 10 or 15. Two age-core controls
 * and a stem map control are added.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class SiteTreeViewMetadata : TreeDetailsViewMetadata
    {
        /// <summary>
        /// The age core controls sit in section 1 and are registered with AddNamePropertyMapping,
        /// which the StemMap control below skips.
        /// </summary>
        public ControlMetadata AgeCoreMissedYears
        {
            get {
                var cm = new ControlMetadata(ClassMetadata.AgeCoreMissedYears){Section = 1};
                AddNamePropertyMapping(cm);
                
                return cm;
            }
        }

        public ControlMetadata AgeCoreMissedYearsLab
        {
            get
            {
                var cm = new ControlMetadata(ClassMetadata.AgeCoreMissedYearsLab) { Section = 1 };
                AddNamePropertyMapping(cm);

                return cm;
            }
        }

        /// <summary>
        /// Azimuth is the only control placed in section 10.
        /// </summary>
        public override ControlMetadata Azimuth
        {
            get
            {
                var cm = base.Azimuth;
                cm.Label = "Azimuth";
                cm.Section = 10;
                cm.Enabled = false;
                return cm;
            }
        }

        /// <summary>
        /// Diameter keeps the base label and section and is only disabled.
        /// </summary>
        public override ControlMetadata Diameter 
        {
            get
            {
                var cm = base.Diameter;
                cm.Enabled = false;
                return cm;
            }
        }

        public override ButtonMetadata CrownClass
        {
            get
            {
                var cm = base.CrownClass;
                cm.Label = "Crown Class";
                cm.Section = 5;
                cm.Enabled = false;
                return cm;
            }
        }

        public override ControlMetadata Distance
        {
            get
            {
                // Distance is disabled, but its ReadOnly flag is cleared; it keeps the base
                // section.
                var cm = base.Distance;
                cm.Label = "Distance";
                cm.Enabled = false;
                cm.ReadOnly = false;
                return cm;
            }
        }

        public override ControlMetadata Number
        {
            get
            {
                var cm = base.Number;
                cm.Label = "Tree No.";
                cm.Section = 5;
                cm.Enabled = false;
                return cm;
            }
        }

        public override ControlMetadata Species
        {
            get
            {
                // Species, number and crown class share section 5; species also has its tool
                // turned off.
                var cm = base.Species;
                cm.HasTool = false;
                cm.Section = 5;
                cm.Enabled = false;
                return cm;
            }
        }

        /// <summary>
        /// StemMap binds no class metadata property, has no section and leaves Enabled unset; it
        /// sets only a label and a control name.
        /// </summary>
        public ControlMetadata StemMap
        {
            get
            {
                var cm = new ControlMetadata()
                {
                    Label = "Stem Map:",
                    Name = "StemMap"
                };
                return cm;
            }
        }

        public override ControlMetadata TaggingSectorNumber
        {
            get  
            {
                var cm = base.TaggingSectorNumber;
                cm.Enabled = false;
                // Shown if the base flag is true or the global site purpose is PSP.
                cm.IsVisible = cm.IsVisible.IsNullableTrue() || 
                    _DataGlobal.SitePurpose.IsPsp();

                return cm;
            }
        }

        public override ControlMetadata TotalHeight
        {
            get
            {
                // Total height is shown as "Length" in section 15, with its tool turned off.
                var cm = base.TotalHeight;
                cm.HasTool = false;
                cm.Label = "Length";
                cm.Section = 15;
                cm.Enabled = false;
                return cm;
            }
        }
    }
}
