/*
 * Stores a species code, a class code, a grid id and an integer tree count linked to a plot
 * measurement as a serializable entity. Its setters go through the inherited Set and SetObject,
 * and the static GetProxy returns a property's value by its name.
 */
using System;

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;


namespace SYDAFEN.Common.Domain.Data
{
	[Serializable]
	[EntityMap("SmallTreeTally")]
	public class SmallTreeTally : CommentedIdSelfTracking  {
		#region Private Variables
		private string _class;
		private Guid _gridId;
		private PlotMeasurement _plotMeasurement;
		private Guid _plotMeasurementId;
		private int _treeCount;
		private string _treeSpecies;
		#endregion
		[EntityMap]
		[LookupSource("SmallTreeTallyClass")]
		public string Class
		{
			get { return _class; }
			set { Set("Class", value, ref _class); }
		}

		[EntityMap]
		public Guid GridId
		{
			get { return _gridId; }
			set { Set("GridId", value, ref _gridId); }
		}

		/// <summary>
		/// The PlotMeasurement reference and PlotMeasurementId are set independently, and nothing
		/// here keeps them in step. The reference has no EntityMap.
		/// </summary>
		public PlotMeasurement PlotMeasurement
		{
			get { return _plotMeasurement; }
			set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
		}

		[EntityMap]
		public Guid PlotMeasurementId
		{
			get { return _plotMeasurementId; }
			set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
		}

		[EntityMap]
		public int TreeCount
		{
			get { return _treeCount; }
			set { Set("TreeCount", value, ref _treeCount); }
		}

		[EntityMap]
		[LookupSource("TreeSpecies")]
		public string TreeSpecies
		{
			get { return _treeSpecies; }
			set { Set("TreeSpecies", value, ref _treeSpecies); }
		}




		#region ProxyGeneration

		/// <summary>
		/// Works like the SiteVisit lookup: a null obj gives null, a non-SmallTreeTally object
		/// throws on the cast, and an unmatched name goes to GetProxyOutOfRange and then returns
		/// null.
		/// </summary>
		private static object GetProxy(Object obj, string name)
		{
			object result = null;
			if(obj != null)                            
				{   
				SmallTreeTally instance = (SmallTreeTally)obj;   
			    switch (name)
			    {
			            	case "Id":
			return instance.Id;
			            	case "Comments":
			return instance.Comments;
			            	case "Class":
			return instance.Class;
			            	case "GridId":
			return instance.GridId;
			            	case "TreeCount":
			return instance.TreeCount;
			            	case "TreeSpecies":
			return instance.TreeSpecies;
			            	case "PlotMeasurement":
			return instance.PlotMeasurement;
			            	case "PlotMeasurementId":
			return instance.PlotMeasurementId;
			            }
			ProxyData.GetProxyOutOfRange(name, instance);
			}

			return result;
		}
		#endregion
	}
}
