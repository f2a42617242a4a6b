/*
 * Reads a project's calendar entries page by page: GetQuery gives a concurrent page walker a
 * callback that turns each page into skip and take offsets for GetPageAsync.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public class ProjectCalendarEndpoint : Endpoint
{
	/// <summary>
	/// Returns a walker to list all calendar dates related to a <paramref name="ProjectId"/>.
	/// </summary>
	public ConcurrentPageWalker<string, ProjectCalendarEntryJson> GetQuery(long? ProjectId) =>
		new()
		{
			GetPageAsync = async x => new() { Values = await GetPageAsync(ProjectId, x.Page * x.PageSize, x.PageSize, x.Token) },
		};

	/// <summary>
	/// Page 2 of size 50 gives Skip 100 and Take 50, which are sent as offset and limit.
	/// </summary>
	public async Task<ImmutableArray<ProjectCalendarEntryJson>?> GetPageAsync(long? ProjectId, int Skip, int Take, CancellationToken Token = default)
	{
		ImmutableArray<ProjectCalendarEntryJson>? ret = null;

		// Without a project id no request is made, and null is returned instead of an empty array.
		if(ProjectId is not null)
			ret = await GetDataListAsync<ProjectCalendarEntryJson>($"/core/projectcalendar/getbyprojectid?ProjectId={ProjectId}&limit={Take}&offset={Skip}", Token);

		return ret;
	}
}
