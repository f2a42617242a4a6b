/*
 * Exposes the workflows held in the single user-data value as a dictionary keyed by long.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public class WorkflowApiCache : AsyncDictionary<long, UserDataJsonWorkflow>
	{
		public required UserDataApiCache Cache { protected get; init; }

		protected override IAsyncEnumerable<UserDataJsonWorkflow> GetValuesAsync()
		{
			// A missing user-data value or a null workflow list gives an empty sequence.
			// DistinctBy keeps only the first workflow for each Id, so each Id appears once.
			return (Cache.Value?.Workflows).EmptyIfNull()
				.DistinctBy(x => x.Id)
				.ToAsyncEnumerable();
		}
	}
}
