/*
 * Groups the time zone name rows read from TimeZoneEntryNameCache. No GetId is overridden here, so
 * the key is whatever the AsyncLookup base derives.
 */
using System.Collections.Generic;

using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class TimeZoneEntryNameCache_ByTimeZoneId : AsyncLookup<long, TimeZoneEntryLexicon>
	{
		public required TimeZoneEntryNameCache Cache
		{
			protected get;
			init;
		}

		protected override IAsyncEnumerable<TimeZoneEntryLexicon> GetValuesAsync()
		{
			return Cache;
		}
	}
}
