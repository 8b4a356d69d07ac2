/*
 * A type map whose HasTypes answers false for every source and destination pair, whatever types
 * are passed.
 */
using System;

namespace SYDAFEN.Common.Utility.Map
{
	public class EmptyUseDestinationTypeMap : IUseDestinationTypeMap
	{
		#region IUseDestinationTypeMap Members

		public bool HasTypes(Type source, Type destination)
		{
			return false;
		}

		#endregion
	}
}
