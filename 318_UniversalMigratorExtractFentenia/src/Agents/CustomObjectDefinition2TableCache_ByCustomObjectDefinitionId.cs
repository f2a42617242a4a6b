/*
 * Collects the distinct pairs of custom field group id and table id from the custom field group
 * parent rows. The first tuple element holds each row's CustomFieldGroupId.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class CustomObjectDefinition2TableCache_ByCustomObjectDefinitionId : AsyncLookup<long, long, (long CustomObjectDefinitionId,long TableId)>
	{
		public required CustomFieldGroupParentTableCache Cache
		{
			protected get;
			init;
		}

		protected override IAsyncEnumerable<(long CustomObjectDefinitionId,long TableId)> GetValuesAsync()
		{
			// Repeated pairs are removed and the list is built in full before it is streamed.
			return
				(from x in Cache.SafeValues
				 select (CustomFieldGroupId: x.CustomFieldGroupId, TableId: x.TableId))
				.Distinct()
				.ToList()
				.ToAsyncEnumerable();
		}
	}
}
