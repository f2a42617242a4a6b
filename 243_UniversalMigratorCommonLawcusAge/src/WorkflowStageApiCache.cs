/*
 * Gathers the stages of every workflow in the user-data value into one dictionary keyed by long.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public class WorkflowStageApiCache : AsyncDictionary<long, UserDataJsonWorkflowStage>
	{
		public required UserDataApiCache Cache { protected get; init; }

		protected override IAsyncEnumerable<UserDataJsonWorkflowStage> GetValuesAsync()
		{
			// A null value, workflow list or stage list counts as empty. A stage Id found under
			// several workflows is kept once, from the first workflow listed.
			return (Cache.Value?.Workflows).EmptyIfNull()
				.SelectMany(x => x.Stages.EmptyIfNull())
				.DistinctBy(x => x.Id)
				.ToAsyncEnumerable();
		}
	}
}
