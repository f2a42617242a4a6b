/*
 * Streams calendar entries for every cached project. It turns each project id into a calendar
 * query and merges those queries, running up to the web-request concurrency level at once.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ProjectCalendarEntryApiQuery
	: ApiQuery<ProjectCalendarEntryJson>
{
	public required ProjectIdApiCache Projects
	{
		protected get; init;
	}

	protected override IAsyncEnumerable<ProjectCalendarEntryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		=> Projects
			.SafeValues
			.Select(x => ApiClient
				.ProjectCalendar.GetQuery(x.Id))
			.MergeAsync(() => AgentConcurrency.WebRequests);
}
