/*
 * Pairs a source type with a thread id, set through the constructor; both properties stay settable
 * afterwards.
 */
using System;

namespace SYDAFEN.Common.Utility.Map
{
	public class MappedObjectsKey
	{
		public MappedObjectsKey(Type sourceType, int threadId)
		{
			SourceType = sourceType;
			ThreadId = threadId;
		}

		public Type SourceType { get; set; }
		public int ThreadId { get; set; }
	}
}
