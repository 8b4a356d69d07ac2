/*
 * Holds one tree measurement record as an ORM entity. It has a flat set of mostly nullable
 * measurement fields, two parent references (the tree and the plot measurement) and three child
 * collections. A row enters through Map, which first lets the base entity read its own leading
 * columns and then reads this class's columns by position from the same object array, so Map's
 * read order must match the column order the array is built in. The two static proxy methods give
 * access to the same properties by name: ORM_GetProxy reads one named property as an object, and
 * ORM_SetProxy writes a sequence of name/value pairs onto an existing or newly built entity. The
 * property list, Map and both proxy switches must be kept in step, because a property left out of
 * one of them is not loaded, read or written by that path.
 */
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
	/// <summary>
	/// Declares two unique keys to the ORM: TreeMeasurementId on its own, and the pair of
	/// PlotMeasurementId and TreeId. Under the pair key, many records can share a PlotMeasurementId
	/// or a TreeId as long as the combination differs.
	/// </summary>
	[SYDAFEN.Common.ORM.Attribute.UniqueAttribute(new string[] { "TreeMeasurementId"})]
	[SYDAFEN.Common.ORM.Attribute.UniqueAttribute(new string[] { "PlotMeasurementId", "TreeId"})]
	[SYDAFEN.Common.ORM.Attribute.EntityAttribute]
	internal class TreeMeasurement : SYDAFEN.Common.Data.Entity.Core.CommentedEntity
	{
		// Starts all three child collections as empty List instances, so a new entity can be added
		// to at once without a null check. That includes an entity built by ORM_SetProxy when it
		// receives a null object. Map never touches these collections, so mapping a row leaves
		// them as they were.
		public TreeMeasurement()
		{
			LogAssessments = new System.Collections.Generic.List<LogAssessment>();
			TreeDamages = new System.Collections.Generic.List<TreeDamage>();
			TreeLossIndicators = new System.Collections.Generic.List<TreeLossIndicator>();
		}
		#region Fields
		// Every property in this region carries FieldAttribute, and Map reads one column for each
		// of them in this same declaration order, apart from PlotMeasurementId. Adding, removing
		// or reordering a property here without the matching change in Map shifts every later
		// column.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> AgeCoreMissedYears { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> AgeCoreMissedYearsLab { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> AgeCorrection { get; set; } 
		// Length=10 is passed to the ORM for this string column, but the property itself does not
		// enforce it. A longer string is held here unchanged.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string AgeMeasure { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> AgeMeasurementHeight { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string AgeSource { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> Azimuth { get; set; } 
		// LookupSourceAttribute names a lookup list for this one-character code. The setter does
		// not check values against that list, so any string can be assigned here or through
		// ORM_SetProxy.
		[SYDAFEN.Common.Domain.Attributes.LookupSourceAttribute("BarkRetention")]
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string BarkRetention { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> BoringAge { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string CrownClass { get; set; } 
		[SYDAFEN.Common.Domain.Attributes.LookupSourceAttribute("CrownCondition")]
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string CrownCondition { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> Diameter { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> DiameterAtBoringHeight { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> DiameterMeasurementHeight { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string DiameterSource { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> Distance { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string DistanceTarget { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> HasSpiralGrain { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string HeightCrownSource { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string HeightDiameterCurveUse { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string HeightSource { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> HeightToLeaningTip { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> HeightToLiveCrown { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsBenchmarkAge { get; set; } 
		// Stored as a one-character string rather than a bool, unlike most Is- properties here.
		// Code reading it must compare against code values rather than test true or false.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string IsBrokenTop { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsExtraTree { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsFallingHazard { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsLeadingSpeciesTree { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsNetVolumeAdjustmentFactorTree { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsOtherTree { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsOutOfPlot { get; set; } 
		// Also a one-character string, tied to the YesBlank lookup list. Writing both attributes
		// on one line changes nothing about how they apply.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)][SYDAFEN.Common.Domain.Attributes.LookupSourceAttribute("YesBlank")]
		public string IsPlanted { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsRandomTree { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsRepresentativeAge { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsRepresentativeDiameter { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsResidual { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsSecondSpeciesTree { get; set; } 
		// This flag and the next two suitability flags are also one-character strings, not
		// Nullable<bool>. Map and ORM_SetProxy both cast them as string, so changing any of them
		// to bool means changing the property, Map and the SetProxy case together.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string IsSuitableForAge { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string IsSuitableForHeight { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string IsSuitableForSiteIndex { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsTopHeightTree { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> IsVeteran { get; set; } 
		// Has a lookup source but, unlike the other lookup-backed codes, no Length argument on its
		// FieldAttribute. Whatever default the ORM uses for strings applies here.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute][SYDAFEN.Common.Domain.Attributes.LookupSourceAttribute("Layer")]
		public string Layer { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> LeaningTreeBearing { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> LiveCrownPercent { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string MeasurementAnomaly { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> MicroscopeAge { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> NearTreeNumber { get; set; } 
		// One of five non-nullable value-type properties, with PlotMeasurementId,
		// PlotMeasurementType, SiteVisitId and TreeId. A new entity holds the type's default value
		// here until something assigns it.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Guid PlotId { get; set; } 
		// Ordinal=1 is the only ordinal set in this class, and it matches Map. Map reads this
		// column straight after the inherited ones, not at its declared place between PlotId and
		// PlotMeasurementType.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Ordinal=1)]
		public System.Guid PlotMeasurementId { get; set; } 
		// A non-nullable enum. Map and ORM_SetProxy both cast to it directly, so a null value for
		// it throws instead of leaving a default.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public SYDAFEN.Common.Domain.Enum.PlotMeasurementType PlotMeasurementType { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> ProratedLength { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> ProratedRingCount { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> RemainingBarkPercent { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> RequiredVerticalDistanceMeasurement { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> SiteIndex { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> SiteSectorNumber { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Guid SiteVisitId { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> Slope { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> SlopeDistance { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string Species { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> SpeciesWasChanged { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> TaggingSectorNumber { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> TagIsMissing { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> TotalAge { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<float> TotalHeight { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string TreeClass { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string TreeExtant { get; set; } 
		// Together with PlotMeasurementId this forms the second unique key on the class. It is
		// separate from the Tree reference below, and nothing in this class keeps the two in step.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Guid TreeId { get; set; } 
		// Nullable even though it is declared as a unique key on its own. It is a separate value
		// from the inherited Id, and both can be read and set by name through the proxies.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<System.Guid> TreeMeasurementId { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<int> TreeNumber { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string TreeStance { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=10)]
		public string TreeSuppression { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<System.Guid> VriTreeMeasurementId { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string WalkthroughTree { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<bool> WasAged { get; set; } 
		[SYDAFEN.Common.Domain.Attributes.LookupSourceAttribute("WoodCondition")]
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute(Length=1)]
		public string WoodCondition { get; set; } 
		// TreeDetailComments and TreeDetailId sit last both in this region and in Map. Like Layer,
		// this string property has no Length set.
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public string TreeDetailComments { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.FieldAttribute]
		public System.Nullable<System.Guid> TreeDetailId { get; set; } 
		#endregion

		#region References
		// A parent reference, with CascadeDelete=false set by name. PlotMeasurement below passes
		// false positionally, so what that argument means depends on ReferenceAttribute's
		// constructor. Map fills TreeId but never this object, so it stays null after mapping
		// unless assigned elsewhere, for example through ORM_SetProxy.
		[SYDAFEN.Common.ORM.Attribute.ReferenceAttribute(CascadeDelete=false)]
		public SYDAFEN.Common.Data.Entity.Tree Tree { get; set; } 
		// Like Tree, this is not set by Map; only PlotMeasurementId is loaded from the row.
		[SYDAFEN.Common.ORM.Attribute.ReferenceAttribute(false)]
		public SYDAFEN.Common.Data.Entity.PlotMeasurement PlotMeasurement { get; set; } 
		// Child collections, started as empty lists in the constructor. The setters accept any
		// ICollection, including null, and ORM_SetProxy can replace a list with whatever object it
		// receives.
		[SYDAFEN.Common.ORM.Attribute.ReferenceAttribute()]
		public System.Collections.Generic.ICollection<SYDAFEN.Common.Data.Entity.LogAssessment> LogAssessments { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.ReferenceAttribute()]
		public System.Collections.Generic.ICollection<SYDAFEN.Common.Data.Entity.TreeDamage> TreeDamages { get; set; } 
		[SYDAFEN.Common.ORM.Attribute.ReferenceAttribute()]
		public System.Collections.Generic.ICollection<SYDAFEN.Common.Data.Entity.TreeLossIndicator> TreeLossIndicators { get; set; } 
		#endregion

		// Fills this entity from one row given as an object array. It returns the index of the
		// first column it did not use, so a caller or subclass can keep reading from there. It
		// reads 79 columns after those taken by base.Map. For example, if base.Map returns 2,
		// PlotMeasurementId comes from results[2], TreeDetailId from results[80], and the method
		// returns 81. An array that is too short throws IndexOutOfRangeException part-way, with
		// the earlier properties already assigned.
		public override int Map(object[] results)
		{
			// base.Map runs first and its return value is the starting index here. The inherited
			// columns must therefore come before this class's columns in the array.
			int fieldCount = base.Map(results);
			// Read without DbNullable, so a DBNull or any value that is not a boxed Guid makes the
			// unboxing cast throw. The same holds for PlotId, PlotMeasurementType, SiteVisitId and
			// TreeId below.
			PlotMeasurementId = (System.Guid)results[fieldCount++];
			// Nullable columns go through the DbNullable extension before the cast. The postfix
			// increment reads the current column and then advances, so each line uses exactly one
			// column.
			AgeCoreMissedYears = (System.Nullable<int>)results[fieldCount++].DbNullable();
			AgeCoreMissedYearsLab = (System.Nullable<int>)results[fieldCount++].DbNullable();
			AgeCorrection = (System.Nullable<int>)results[fieldCount++].DbNullable();
			AgeMeasure = (string)results[fieldCount++].DbNullable();
			// Unboxing to Nullable<float> needs the stored value to be a boxed System.Single or
			// null. A boxed Double would throw InvalidCastException, so the column type and this
			// cast must agree.
			AgeMeasurementHeight = (System.Nullable<float>)results[fieldCount++].DbNullable();
			AgeSource = (string)results[fieldCount++].DbNullable();
			Azimuth = (System.Nullable<int>)results[fieldCount++].DbNullable();
			BarkRetention = (string)results[fieldCount++].DbNullable();
			BoringAge = (System.Nullable<int>)results[fieldCount++].DbNullable();
			CrownClass = (string)results[fieldCount++].DbNullable();
			CrownCondition = (string)results[fieldCount++].DbNullable();
			Diameter = (System.Nullable<float>)results[fieldCount++].DbNullable();
			DiameterAtBoringHeight = (System.Nullable<float>)results[fieldCount++].DbNullable();
			DiameterMeasurementHeight = (System.Nullable<float>)results[fieldCount++].DbNullable();
			DiameterSource = (string)results[fieldCount++].DbNullable();
			Distance = (System.Nullable<float>)results[fieldCount++].DbNullable();
			DistanceTarget = (string)results[fieldCount++].DbNullable();
			HasSpiralGrain = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			HeightCrownSource = (string)results[fieldCount++].DbNullable();
			HeightDiameterCurveUse = (string)results[fieldCount++].DbNullable();
			HeightSource = (string)results[fieldCount++].DbNullable();
			HeightToLeaningTip = (System.Nullable<float>)results[fieldCount++].DbNullable();
			// Cast to Nullable<int> to match its property type, while the neighbouring heights are
			// floats. The column must therefore arrive as a boxed Int32.
			HeightToLiveCrown = (System.Nullable<int>)results[fieldCount++].DbNullable();
			IsBenchmarkAge = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsBrokenTop = (string)results[fieldCount++].DbNullable();
			IsExtraTree = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsFallingHazard = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsLeadingSpeciesTree = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsNetVolumeAdjustmentFactorTree = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsOtherTree = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsOutOfPlot = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsPlanted = (string)results[fieldCount++].DbNullable();
			IsRandomTree = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsRepresentativeAge = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsRepresentativeDiameter = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsResidual = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsSecondSpeciesTree = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsSuitableForAge = (string)results[fieldCount++].DbNullable();
			IsSuitableForHeight = (string)results[fieldCount++].DbNullable();
			IsSuitableForSiteIndex = (string)results[fieldCount++].DbNullable();
			IsTopHeightTree = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			IsVeteran = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			Layer = (string)results[fieldCount++].DbNullable();
			LeaningTreeBearing = (System.Nullable<int>)results[fieldCount++].DbNullable();
			LiveCrownPercent = (System.Nullable<int>)results[fieldCount++].DbNullable();
			MeasurementAnomaly = (string)results[fieldCount++].DbNullable();
			MicroscopeAge = (System.Nullable<int>)results[fieldCount++].DbNullable();
			NearTreeNumber = (System.Nullable<int>)results[fieldCount++].DbNullable();
			PlotId = (System.Guid)results[fieldCount++];
			// Unboxing to the enum works for a boxed enum value or a boxed value of its underlying
			// integer type. There is no range check, so an integer outside the enum's named values
			// is still accepted. There is also no DbNullable step, so the column must not be null.
			PlotMeasurementType = (SYDAFEN.Common.Domain.Enum.PlotMeasurementType)results[fieldCount++];
			ProratedLength = (System.Nullable<float>)results[fieldCount++].DbNullable();
			ProratedRingCount = (System.Nullable<int>)results[fieldCount++].DbNullable();
			RemainingBarkPercent = (System.Nullable<int>)results[fieldCount++].DbNullable();
			RequiredVerticalDistanceMeasurement = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			SiteIndex = (System.Nullable<float>)results[fieldCount++].DbNullable();
			SiteSectorNumber = (System.Nullable<int>)results[fieldCount++].DbNullable();
			SiteVisitId = (System.Guid)results[fieldCount++];
			Slope = (System.Nullable<int>)results[fieldCount++].DbNullable();
			SlopeDistance = (System.Nullable<float>)results[fieldCount++].DbNullable();
			Species = (string)results[fieldCount++].DbNullable();
			SpeciesWasChanged = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			TaggingSectorNumber = (System.Nullable<int>)results[fieldCount++].DbNullable();
			TagIsMissing = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			TotalAge = (System.Nullable<int>)results[fieldCount++].DbNullable();
			TotalHeight = (System.Nullable<float>)results[fieldCount++].DbNullable();
			TreeClass = (string)results[fieldCount++].DbNullable();
			TreeExtant = (string)results[fieldCount++].DbNullable();
			// Read as a plain Guid to feed the pair key, while TreeMeasurementId just after it may
			// be null.
			TreeId = (System.Guid)results[fieldCount++];
			TreeMeasurementId = (System.Nullable<System.Guid>)results[fieldCount++].DbNullable();
			TreeNumber = (System.Nullable<int>)results[fieldCount++].DbNullable();
			TreeStance = (string)results[fieldCount++].DbNullable();
			TreeSuppression = (string)results[fieldCount++].DbNullable();
			VriTreeMeasurementId = (System.Nullable<System.Guid>)results[fieldCount++].DbNullable();
			WalkthroughTree = (string)results[fieldCount++].DbNullable();
			WasAged = (System.Nullable<bool>)results[fieldCount++].DbNullable();
			WoodCondition = (string)results[fieldCount++].DbNullable();
			// The two TreeDetail columns come last, after WoodCondition, matching where they are
			// declared.
			TreeDetailComments = (string)results[fieldCount++].DbNullable();
			TreeDetailId = (System.Nullable<System.Guid>)results[fieldCount++].DbNullable();
			// fieldCount now points one past TreeDetailId, which is where any further mapping step
			// would start.
			return fieldCount;			
        }

		#region Generated Code
		// Returns one property, chosen by its exact case-sensitive name, as an object. Value types
		// are boxed, so a null Nullable comes back as a null reference, just like a null string.
		// It has one case for each field and reference of this class plus the inherited Id and
		// Comments, 86 names in all.
		private static object ORM_GetProxy(object obj, string name)
		{
			object value = null;
			// With a null obj the switch is skipped entirely. Any name, known or not, then gives
			// null, and GetProxyOutOfRange is not called.
			if (obj != null) switch (name)
			{
				// The cast in each case throws InvalidCastException if obj is some other type.
				// Case order has no effect, because a string switch matches by value.
				case "Id" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Id; break;
				case "Comments" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Comments; break;
				case "IsNetVolumeAdjustmentFactorTree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsNetVolumeAdjustmentFactorTree; break;
				case "PlotId" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).PlotId; break;
				case "Species" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Species; break;
				case "TreeNumber" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeNumber; break;
				case "IsPlanted" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsPlanted; break;
				case "WasAged" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).WasAged; break;
				case "IsOutOfPlot" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsOutOfPlot; break;
				case "SiteSectorNumber" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).SiteSectorNumber; break;
				case "SiteVisitId" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).SiteVisitId; break;
				case "TaggingSectorNumber" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TaggingSectorNumber; break;
				case "TreeDetailComments" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeDetailComments; break;
				case "TreeDetailId" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeDetailId; break;
				case "AgeCoreMissedYears" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).AgeCoreMissedYears; break;
				case "AgeCoreMissedYearsLab" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).AgeCoreMissedYearsLab; break;
				case "AgeCorrection" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).AgeCorrection; break;
				case "AgeMeasure" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).AgeMeasure; break;
				case "AgeMeasurementHeight" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).AgeMeasurementHeight; break;
				case "AgeSource" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).AgeSource; break;
				case "BoringAge" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).BoringAge; break;
				case "CrownClass" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).CrownClass; break;
				case "Diameter" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Diameter; break;
				case "DiameterAtBoringHeight" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).DiameterAtBoringHeight; break;
				case "DiameterMeasurementHeight" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).DiameterMeasurementHeight; break;
				case "DiameterSource" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).DiameterSource; break;
				case "HasSpiralGrain" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).HasSpiralGrain; break;
				case "HeightCrownSource" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).HeightCrownSource; break;
				case "HeightDiameterCurveUse" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).HeightDiameterCurveUse; break;
				case "HeightSource" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).HeightSource; break;
				case "HeightToLeaningTip" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).HeightToLeaningTip; break;
				case "HeightToLiveCrown" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).HeightToLiveCrown; break;
				case "IsBenchmarkAge" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsBenchmarkAge; break;
				case "IsBrokenTop" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsBrokenTop; break;
				case "IsExtraTree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsExtraTree; break;
				case "IsFallingHazard" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsFallingHazard; break;
				case "IsLeadingSpeciesTree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsLeadingSpeciesTree; break;
				case "IsOtherTree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsOtherTree; break;
				case "IsRandomTree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsRandomTree; break;
				case "IsRepresentativeAge" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsRepresentativeAge; break;
				case "IsRepresentativeDiameter" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsRepresentativeDiameter; break;
				case "IsResidual" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsResidual; break;
				case "IsSecondSpeciesTree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsSecondSpeciesTree; break;
				case "IsTopHeightTree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsTopHeightTree; break;
				case "IsVeteran" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsVeteran; break;
				case "Layer" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Layer; break;
				case "LeaningTreeBearing" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).LeaningTreeBearing; break;
				case "LiveCrownPercent" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).LiveCrownPercent; break;
				case "MeasurementAnomaly" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).MeasurementAnomaly; break;
				case "MicroscopeAge" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).MicroscopeAge; break;
				case "NearTreeNumber" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).NearTreeNumber; break;
				// Reference and collection cases return the held object itself, so changes made
				// through the returned object show up in this entity.
				case "PlotMeasurement" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).PlotMeasurement; break;
				case "PlotMeasurementId" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).PlotMeasurementId; break;
				case "PlotMeasurementType" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).PlotMeasurementType; break;
				case "ProratedLength" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).ProratedLength; break;
				case "ProratedRingCount" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).ProratedRingCount; break;
				case "RemainingBarkPercent" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).RemainingBarkPercent; break;
				case "RequiredVerticalDistanceMeasurement" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).RequiredVerticalDistanceMeasurement; break;
				case "SiteIndex" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).SiteIndex; break;
				case "Slope" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Slope; break;
				case "SlopeDistance" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).SlopeDistance; break;
				case "SpeciesWasChanged" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).SpeciesWasChanged; break;
				case "TagIsMissing" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TagIsMissing; break;
				case "TotalAge" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TotalAge; break;
				case "TotalHeight" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TotalHeight; break;
				case "TreeClass" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeClass; break;
				case "TreeDamages" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeDamages; break;
				case "TreeExtant" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeExtant; break;
				case "Tree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Tree; break;
				case "TreeId" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeId; break;
				case "TreeLossIndicators" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeLossIndicators; break;
				case "TreeMeasurementId" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeMeasurementId; break;
				case "TreeStance" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeStance; break;
				case "TreeSuppression" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).TreeSuppression; break;
				case "Azimuth" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Azimuth; break;
				case "BarkRetention" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).BarkRetention; break;
				case "CrownCondition" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).CrownCondition; break;
				case "Distance" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).Distance; break;
				case "DistanceTarget" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).DistanceTarget; break;
				case "IsSuitableForAge" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsSuitableForAge; break;
				case "IsSuitableForHeight" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsSuitableForHeight; break;
				case "IsSuitableForSiteIndex" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).IsSuitableForSiteIndex; break;
				case "LogAssessments" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).LogAssessments; break;
				case "VriTreeMeasurementId" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).VriTreeMeasurementId; break;
				case "WalkthroughTree" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).WalkthroughTree; break;
				case "WoodCondition" : value = ((SYDAFEN.Common.Data.Entity.TreeMeasurement)obj).WoodCondition; break;
				// An unknown name with a non-null obj goes to ProxyData.GetProxyOutOfRange along
				// with the object. If that call returns, value is still null, and that is what the
				// method returns.
				default : SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, obj); break;
			}
			return value;
		}
		// Applies a sequence of name/value pairs to obj, or to a newly built entity when obj is
		// null, and returns the entity it wrote to. Pairs are applied in order, so a name given
		// twice keeps its last value. For example, TreeNumber set to 3 and later to 5 ends as 5.
		private static SYDAFEN.Common.Data.Entity.TreeMeasurement ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<SYDAFEN.Common.Utility.BaseClass.NameValue> nameValues)
		{
			// A non-null obj of another type throws InvalidCastException here, before any pair is
			// applied. A null obj gets a fresh instance, with empty child lists from the
			// constructor.
			var entity = obj != null ? (SYDAFEN.Common.Data.Entity.TreeMeasurement)obj : new SYDAFEN.Common.Data.Entity.TreeMeasurement();
			// If a cast in one case throws, the pairs before it have already been written, so a
			// given obj is left partly updated.
			nameValues.ForEach(
				nameValue =>
				{
					switch (nameValue.Name)
					{
						// Non-nullable targets (Id, PlotId, TreeId, SiteVisitId,
						// PlotMeasurementId, PlotMeasurementType) unbox directly. A null Value
						// throws NullReferenceException, and a value of another type throws
						// InvalidCastException.
						case "Id": entity.Id = (System.Guid)nameValue.Value; break;
						case "Comments": entity.Comments = (string)nameValue.Value; break;
						// Nullable targets accept a null Value and store null. A non-null Value
						// must be boxed as exactly the underlying type, so a boxed int for a float
						// property fails.
						case "IsNetVolumeAdjustmentFactorTree": entity.IsNetVolumeAdjustmentFactorTree = (System.Nullable<bool>)nameValue.Value; break;
						case "PlotId": entity.PlotId = (System.Guid)nameValue.Value; break;
						// Setting Tree does not change TreeId, and setting TreeId does not change
						// Tree. A caller that needs the two consistent must pass both pairs.
						case "Tree": entity.Tree = (SYDAFEN.Common.Data.Entity.Tree)nameValue.Value; break;
						case "TreeId": entity.TreeId = (System.Guid)nameValue.Value; break;
						case "TreeNumber": entity.TreeNumber = (System.Nullable<int>)nameValue.Value; break;
						case "WasAged": entity.WasAged = (System.Nullable<bool>)nameValue.Value; break;
						case "IsPlanted": entity.IsPlanted = (string)nameValue.Value; break;
						case "IsOutOfPlot": entity.IsOutOfPlot = (System.Nullable<bool>)nameValue.Value; break;
						case "SiteSectorNumber": entity.SiteSectorNumber = (System.Nullable<int>)nameValue.Value; break;
						case "SiteVisitId": entity.SiteVisitId = (System.Guid)nameValue.Value; break;
						case "Species": entity.Species = (string)nameValue.Value; break;
						case "TaggingSectorNumber": entity.TaggingSectorNumber = (System.Nullable<int>)nameValue.Value; break;
						case "TreeDetailComments": entity.TreeDetailComments = (string)nameValue.Value; break;
						case "TreeDetailId": entity.TreeDetailId = (System.Nullable<System.Guid>)nameValue.Value; break;
						case "AgeCoreMissedYears": entity.AgeCoreMissedYears = (System.Nullable<int>)nameValue.Value; break;
						case "AgeCoreMissedYearsLab": entity.AgeCoreMissedYearsLab = (System.Nullable<int>)nameValue.Value; break;
						case "AgeCorrection": entity.AgeCorrection = (System.Nullable<int>)nameValue.Value; break;
						case "AgeMeasure": entity.AgeMeasure = (string)nameValue.Value; break;
						case "AgeMeasurementHeight": entity.AgeMeasurementHeight = (System.Nullable<float>)nameValue.Value; break;
						case "AgeSource": entity.AgeSource = (string)nameValue.Value; break;
						case "BoringAge": entity.BoringAge = (System.Nullable<int>)nameValue.Value; break;
						case "CrownClass": entity.CrownClass = (string)nameValue.Value; break;
						case "Diameter": entity.Diameter = (System.Nullable<float>)nameValue.Value; break;
						case "DiameterAtBoringHeight": entity.DiameterAtBoringHeight = (System.Nullable<float>)nameValue.Value; break;
						case "DiameterMeasurementHeight": entity.DiameterMeasurementHeight = (System.Nullable<float>)nameValue.Value; break;
						case "DiameterSource": entity.DiameterSource = (string)nameValue.Value; break;
						case "HasSpiralGrain": entity.HasSpiralGrain = (System.Nullable<bool>)nameValue.Value; break;
						case "HeightCrownSource": entity.HeightCrownSource = (string)nameValue.Value; break;
						case "HeightDiameterCurveUse": entity.HeightDiameterCurveUse = (string)nameValue.Value; break;
						case "HeightSource": entity.HeightSource = (string)nameValue.Value; break;
						case "HeightToLeaningTip": entity.HeightToLeaningTip = (System.Nullable<float>)nameValue.Value; break;
						case "HeightToLiveCrown": entity.HeightToLiveCrown = (System.Nullable<int>)nameValue.Value; break;
						case "IsBenchmarkAge": entity.IsBenchmarkAge = (System.Nullable<bool>)nameValue.Value; break;
						case "IsBrokenTop": entity.IsBrokenTop = (string)nameValue.Value; break;
						case "IsExtraTree": entity.IsExtraTree = (System.Nullable<bool>)nameValue.Value; break;
						case "IsFallingHazard": entity.IsFallingHazard = (System.Nullable<bool>)nameValue.Value; break;
						case "IsLeadingSpeciesTree": entity.IsLeadingSpeciesTree = (System.Nullable<bool>)nameValue.Value; break;
						case "IsOtherTree": entity.IsOtherTree = (System.Nullable<bool>)nameValue.Value; break;
						case "IsRandomTree": entity.IsRandomTree = (System.Nullable<bool>)nameValue.Value; break;
						case "IsRepresentativeAge": entity.IsRepresentativeAge = (System.Nullable<bool>)nameValue.Value; break;
						case "IsRepresentativeDiameter": entity.IsRepresentativeDiameter = (System.Nullable<bool>)nameValue.Value; break;
						case "IsResidual": entity.IsResidual = (System.Nullable<bool>)nameValue.Value; break;
						case "IsSecondSpeciesTree": entity.IsSecondSpeciesTree = (System.Nullable<bool>)nameValue.Value; break;
						case "IsTopHeightTree": entity.IsTopHeightTree = (System.Nullable<bool>)nameValue.Value; break;
						case "IsVeteran": entity.IsVeteran = (System.Nullable<bool>)nameValue.Value; break;
						case "Layer": entity.Layer = (string)nameValue.Value; break;
						case "LeaningTreeBearing": entity.LeaningTreeBearing = (System.Nullable<int>)nameValue.Value; break;
						case "LiveCrownPercent": entity.LiveCrownPercent = (System.Nullable<int>)nameValue.Value; break;
						case "MeasurementAnomaly": entity.MeasurementAnomaly = (string)nameValue.Value; break;
						case "MicroscopeAge": entity.MicroscopeAge = (System.Nullable<int>)nameValue.Value; break;
						case "NearTreeNumber": entity.NearTreeNumber = (System.Nullable<int>)nameValue.Value; break;
						// As with Tree, this leaves PlotMeasurementId untouched; the id has its
						// own case below.
						case "PlotMeasurement": entity.PlotMeasurement = (SYDAFEN.Common.Data.Entity.PlotMeasurement)nameValue.Value; break;
						case "PlotMeasurementId": entity.PlotMeasurementId = (System.Guid)nameValue.Value; break;
						case "PlotMeasurementType": entity.PlotMeasurementType = (SYDAFEN.Common.Domain.Enum.PlotMeasurementType)nameValue.Value; break;
						case "ProratedLength": entity.ProratedLength = (System.Nullable<float>)nameValue.Value; break;
						case "ProratedRingCount": entity.ProratedRingCount = (System.Nullable<int>)nameValue.Value; break;
						case "RemainingBarkPercent": entity.RemainingBarkPercent = (System.Nullable<int>)nameValue.Value; break;
						case "RequiredVerticalDistanceMeasurement": entity.RequiredVerticalDistanceMeasurement = (System.Nullable<bool>)nameValue.Value; break;
						case "SiteIndex": entity.SiteIndex = (System.Nullable<float>)nameValue.Value; break;
						case "Slope": entity.Slope = (System.Nullable<int>)nameValue.Value; break;
						case "SlopeDistance": entity.SlopeDistance = (System.Nullable<float>)nameValue.Value; break;
						case "SpeciesWasChanged": entity.SpeciesWasChanged = (System.Nullable<bool>)nameValue.Value; break;
						case "TagIsMissing": entity.TagIsMissing = (System.Nullable<bool>)nameValue.Value; break;
						case "TotalAge": entity.TotalAge = (System.Nullable<int>)nameValue.Value; break;
						case "TotalHeight": entity.TotalHeight = (System.Nullable<float>)nameValue.Value; break;
						case "TreeClass": entity.TreeClass = (string)nameValue.Value; break;
						// Collections are assigned as given, replacing the list the constructor
						// made. A null Value leaves the property null.
						case "TreeDamages": entity.TreeDamages = (System.Collections.Generic.ICollection<SYDAFEN.Common.Data.Entity.TreeDamage>)nameValue.Value; break;
						case "TreeExtant": entity.TreeExtant = (string)nameValue.Value; break;
						case "TreeLossIndicators": entity.TreeLossIndicators = (System.Collections.Generic.ICollection<SYDAFEN.Common.Data.Entity.TreeLossIndicator>)nameValue.Value; break;
						case "TreeMeasurementId": entity.TreeMeasurementId = (System.Nullable<System.Guid>)nameValue.Value; break;
						case "TreeStance": entity.TreeStance = (string)nameValue.Value; break;
						case "TreeSuppression": entity.TreeSuppression = (string)nameValue.Value; break;
						case "Azimuth": entity.Azimuth = (System.Nullable<int>)nameValue.Value; break;
						case "BarkRetention": entity.BarkRetention = (string)nameValue.Value; break;
						case "CrownCondition": entity.CrownCondition = (string)nameValue.Value; break;
						case "Distance": entity.Distance = (System.Nullable<float>)nameValue.Value; break;
						case "DistanceTarget": entity.DistanceTarget = (string)nameValue.Value; break;
						case "IsSuitableForAge": entity.IsSuitableForAge = (string)nameValue.Value; break;
						case "IsSuitableForHeight": entity.IsSuitableForHeight = (string)nameValue.Value; break;
						case "IsSuitableForSiteIndex": entity.IsSuitableForSiteIndex = (string)nameValue.Value; break;
						case "LogAssessments": entity.LogAssessments = (System.Collections.Generic.ICollection<SYDAFEN.Common.Data.Entity.LogAssessment>)nameValue.Value; break;
						case "VriTreeMeasurementId": entity.VriTreeMeasurementId = (System.Nullable<System.Guid>)nameValue.Value; break;
						case "WalkthroughTree": entity.WalkthroughTree = (string)nameValue.Value; break;
						case "WoodCondition": entity.WoodCondition = (string)nameValue.Value; break;
						// Unknown names go to ProxyData.SetProxyOutOfRange with the original obj,
						// not the entity being filled. That obj is null when the entity was
						// created here.
						default : SYDAFEN.Common.Utility.BaseClass.ProxyData.SetProxyOutOfRange(nameValue, obj); break;
					}
				});
			// When obj was given, this is the same instance, so the caller's own reference already
			// shows the changes.
			return entity;
		}
		#endregion Generated Code
	}
}
