/*
 * Builds the table that pairs each column of the tree details list grid with the field or
 * inner-grid column it matches on the tree details view, for the "Tree Details List" to "Tree
 * Details" mapping. Which pairs are added depends on the inherited IsPsp and IsGroundCall flags
 * and on the current site visit's CallGradesAreRequired. Log assessment, loss indicator and damage
 * entries match list columns, by property name, to column positions in the view's inner grids, so
 * the indices here must follow those grids' column order. Residual and walkthrough match
 * standalone list-view fields rather than grid columns.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Domain.Model;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.TreeDetails;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.View.Mappings
{
	public class TreeDetailsListToTreeDetailsViewMapping : ViewMapping
	{
		private readonly IGlobal _global;

		public TreeDetailsListToTreeDetailsViewMapping(IGlobal global)
		{
			_global = global;
		}

		public override ViewMappingKey Key
		{
			// A new key object is built on each read.
			get { return new ViewMappingKey("Tree Details List", "Tree Details"); }
		}

		/// <summary>
		/// Builds a new dictionary on each call; every branch runs against the metadata instances
		/// created below.
		/// </summary>
		protected override ControlInfoDictionary LoadControlMapping()
		{
			ControlInfoDictionary controlMap = new ControlInfoDictionary();

			var treeDetailsListViewMetadata = new TreeDetailsListViewMetadata();
			var treeDetailsViewMetadata = new TreeDetailsViewMetadata();
			// Target grid for the grade, length and percent-sound columns.
			GridMetadata outerGridMetadata = treeDetailsViewMetadata.LogAssessments;
			GridMetadata treeDetailsListGridMetadata = treeDetailsListViewMetadata.TreeDetailsListGrid;
			GridMetadata treeLossIndicatorMetadata = treeDetailsViewMetadata.TreeLossIndicators;
			GridMetadata treeDamageMetadata = treeDetailsViewMetadata.TreeDamages;
			// Used only for the property names of the agent and severity columns.
			TreeDamageMetadata treeDamageGridMetadata = new TreeDamageMetadata();

			//Number
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata,
				treeDetailsViewMetadata.Number), new ControlInfo(treeDetailsViewMetadata.Number));
			//Tagging Sector
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata,
				treeDetailsViewMetadata.TaggingSectorNumber), new ControlInfo(treeDetailsViewMetadata.TaggingSectorNumber));

			// When IsPsp is true, only the site sector is added here and the whole log assessment
			// block is skipped.
			if (IsPsp)
			{
				//Site Sector
				controlMap.Add(new ControlInfo(treeDetailsListGridMetadata,
					treeDetailsViewMetadata.SiteSectorNumber), new ControlInfo(treeDetailsViewMetadata.SiteSectorNumber));
			}
			else
			{
				if (!IsGroundCall)
				{
					// Read once; it decides both whether grade is mapped and where the later
					// columns sit.
					var callGradesAreRequired = _global.SiteVisit.CallGradesAreRequired;

					//Grade
					if (callGradesAreRequired)
					{
						// Example: with grades required, grade, length and percent sound map to
						// columns 0, 1 and 2; without, grade is left out and length and percent
						// sound move down to 0 and 1.
						controlMap.Add(
							new LogAssessmentsListControlInfo(treeDetailsListGridMetadata, "LogAssessmentGrade"),
							new ControlInfo(outerGridMetadata, 0));
					}
					//Length
					controlMap.Add(
						new LogAssessmentsListControlInfo(treeDetailsListGridMetadata, "LogAssessmentLength"),
						new ControlInfo(outerGridMetadata, callGradesAreRequired ? 1 : 0));
					//Percent Sound
					controlMap.Add(
						new LogAssessmentsListControlInfo(treeDetailsListGridMetadata,
							"LogAssessmentPercentSound"),
						new ControlInfo(outerGridMetadata, callGradesAreRequired ? 2 : 1));
					//Log Anomaly
					controlMap.Add(new ControlInfo(treeDetailsListGridMetadata,
						treeDetailsViewMetadata.MeasurementAnomaly), new ControlInfo(treeDetailsViewMetadata.MeasurementAnomaly));
				}
			}

			// Loss indicator and damage columns are mapped for every non-ground call, PSP or not;
			// the second indicator column maps to Location for a PSP site purpose and to From
			// otherwise, judged from IDataGlobal rather than the inherited IsPsp.
			if (!IsGroundCall)
			{
				//TLI Code
				controlMap.Add(
					new TreeLossIndicatorVmsListControlInfo(treeDetailsListGridMetadata, "TreeLossIndicatorCode"),
					new ControlInfo(treeLossIndicatorMetadata, 0));
				//Location/From
				controlMap.Add(
					new TreeLossIndicatorVmsListControlInfo(treeDetailsListGridMetadata,
						EnumExtension.IsPsp(Injector.Resolve<IDataGlobal>().SitePurpose) ? "TreeLossIndicatorLocation" : "TreeLossIndicatorFrom"),
					new ControlInfo(treeLossIndicatorMetadata, 1));
				// Columns 2 and 3 are mapped only when the indicator grid has more than two
				// columns.
				if (treeLossIndicatorMetadata.Columns.Count > 2)
				{
					//To
					controlMap.Add(
						new TreeLossIndicatorVmsListControlInfo(treeDetailsListGridMetadata, "TreeLossIndicatorTo"),
						new ControlInfo(treeLossIndicatorMetadata, 2));
					//Frequency
					controlMap.Add(
						new TreeLossIndicatorVmsListControlInfo(treeDetailsListGridMetadata, "TreeLossIndicatorFrequency"),
						new ControlInfo(treeLossIndicatorMetadata, 3));
				}

				//Agent
				controlMap.Add(
					new TreeDamagesListControlInfo(treeDetailsListGridMetadata, treeDamageGridMetadata.DamageAgent.Property),
					new ControlInfo(treeDamageMetadata, 0));
				//Severity Rating
				controlMap.Add(
					new TreeDamagesListControlInfo(treeDetailsListGridMetadata, treeDamageGridMetadata.SeverityRatingValue.Property),
					new ControlInfo(treeDamageMetadata, 1));
			}
			
			//Local Name
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.Species), new ControlInfo(treeDetailsViewMetadata.Species));
			//Extant
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.TreeExtantStance), new ControlInfo(treeDetailsViewMetadata.TreeExtantStance));
			//Diameter
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.Diameter), new ControlInfo(treeDetailsViewMetadata.Diameter));
			//Diameter Source
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.DiameterSource), new ControlInfo(treeDetailsViewMetadata.DiameterSource));
			//Total Height
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.TotalHeight), new ControlInfo(treeDetailsViewMetadata.TotalHeight));
			//Height Source
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.HeightSource), new ControlInfo(treeDetailsViewMetadata.HeightSource));
			//Crown Class
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.CrownClass), new ControlInfo(treeDetailsViewMetadata.CrownClass));
			//Height to Live Crown 
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.HeightToLiveCrown), new ControlInfo(treeDetailsViewMetadata.HeightToLiveCrown));
			//Is Broken Dead Top
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.IsBrokenTop), new ControlInfo(treeDetailsViewMetadata.IsBrokenTop));
			//Azimuth
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.Azimuth), new ControlInfo(treeDetailsViewMetadata.Azimuth));
			//Distance
			controlMap.Add(new ControlInfo(treeDetailsListGridMetadata, treeDetailsViewMetadata.Distance), new ControlInfo(treeDetailsViewMetadata.Distance));
			//Residual
			controlMap.Add(new ControlInfo(treeDetailsListViewMetadata.ResidualCode), new ControlInfo(treeDetailsViewMetadata.ResidualCode));
			//Walkthrough
			controlMap.Add(new ControlInfo(treeDetailsListViewMetadata.WalkthroughCode), new ControlInfo(treeDetailsViewMetadata.WalkthroughCode));

			// Entries for the species through the walkthrough code are added on every path.
			return controlMap;
		}
	}
}
