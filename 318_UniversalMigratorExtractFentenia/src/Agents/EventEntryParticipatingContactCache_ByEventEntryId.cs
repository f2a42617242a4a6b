/*
 * Groups event entry participating contact rows by EventEntryId. The rows are read from the
 * dictionary cache, which is handed over whole as the async value source.
 */
using System.Collections.Generic;

using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class EventEntryParticipatingContactCache_ByEventEntryId : AsyncLookup<long, EventEntryParticipatingContact>
	{
		public required EventEntryParticipatingContactCache Cache
		{
			protected get;
			init;
		}

		protected override long GetId(EventEntryParticipatingContact Input)
		{
			return Input.EventEntryId;
		}
		protected override IAsyncEnumerable<EventEntryParticipatingContact> GetValuesAsync()
		{
			// The cache object is itself the async stream of rows.
			return Cache;
		}
	}
}
