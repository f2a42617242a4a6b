/*
 * Groups event entry related matter rows by EventEntryId. The dictionary cache is returned
 * directly as the async source of values.
 */
using System.Collections.Generic;

using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class EventEntryRelatedMatterCache_ByEventEntryId : AsyncLookup<long, EventEntryRelatedMatter>
	{
		public required EventEntryRelatedMatterCache Cache
		{
			protected get;
			init;
		}

		protected override long GetId(EventEntryRelatedMatter Input)
		{
			return Input.EventEntryId;
		}

		protected override IAsyncEnumerable<EventEntryRelatedMatter> GetValuesAsync()
		{
			return Cache;
		}
	}
}
