/*
 * Holds one serializable lookup row with a phenological class, a conifer-or-deciduous code, a
 * description, a hot key and an optional sort position.
 */
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    [System.Serializable()]
	public class VegetativePhenologicalClass : BaseData
	{
		public string ConiferOrDeciduous {get;set;}

		public string Description {get;set;}
	
		public string HotKey {get;set;}

		public string PhenologicalClass {get;set;}

		public int? Sort { get; set; }
		
	}
}
