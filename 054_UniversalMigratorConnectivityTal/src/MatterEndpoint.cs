/*
 * Wraps project API calls: single lookups, a report query built from parameters, and a project
 * search posted to the shard's host. DiscoverAsync streams search hits for a path-based
 * expression. When a search comes back at its hit cap, it recurses into the expanded searches and
 * skips Ids it has already yielded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Extensions;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Tallerel;

public class MatterEndpoint : Endpoint
{
	public Task<ProjectJson> GetAsync(
		long ProjectId,
		CancellationToken Token = default)
	{
		return GetDataItemAsync<ProjectJson>(
			$"/fv-app-api/projects/{ProjectId}", Token);
	}

	public async Task<ProjectOverviewJson> GetOverviewAsync(
		long ProjectId,
		CancellationToken Token = default)
	{
		var Out = await GetDataItemAsync<ProjectOverviewJson>(
			$"/fv-app-api/app/api/pmCore/project-overview/{ProjectId}", Token).DefaultAwait();

		// The overview's Id is replaced with the requested ProjectId, while a null result passes
		// through unchanged.
		if (Out != null)
			Out = Out with {
				Id = ProjectId
			};

		return Out;
	}

	public ConcurrentPageWalker<ProjectReportItemJson> ReportAllAsync(
		long OrgId)
	{
		return ReportAsync([
			ReportRequestParameters.OrganizationId(OrgId),
			ReportRequestParameters.Projects_IncludeArchived()]);
	}

	public ConcurrentPageWalker<ProjectReportItemJson> ReportAsync(
		IEnumerable<ReportRequestParameter> Parameters)
	{
		var Request = new ReportRequest {
			reportID = ReportIds.MatterReport,
			parameters = [.. Parameters]
		};

		return GetQuery<ProjectReportItemJson>(Request);
	}

	public Task<ProjectSearchResultsJson> SearchAsync(
		ProjectSearchRequest Request,
		CancellationToken Token = default)
	{
		// The URI is absolute, built from the current shard's host name.
		var Out = ApiClient.Builder.HttpPost()
			.Uri("https://" + ApiClient.Shard.HostName + "/search/publicSearchProjects")
			.JsonContent(Request);

		return GetDataItemAsync<ProjectSearchResultsJson>(
			Out, Token);
	}

    protected IAsyncEnumerable<ProjectSearchResultJson> DiscoverAsync(
		ConcurrentSearchEnumerable<string> Search)
    {
		return Discover();

		async IAsyncEnumerable<ProjectSearchResultJson> Discover()
		{
			HashSet<long> SeenIds = [];

			int HitLimit = 250;
			bool ExpandSearch = false;

			// Path segments are joined with " | " and a trailing wildcard, so path [a, b] becomes
			// "a | b*".
			foreach (string Expression in new[] {
				string.Join(" | ", Search.Path) + "*" })
			{
				var Items = await SearchAsync(
					new ProjectSearchRequest {
						query = Expression,
						includeArchived = true, 
						take = HitLimit
					}).DefaultAwait();

				foreach (var x in Items?.Hits.EmptyIfNull() ?? [])
				{
					if (!SeenIds.Add(x.Id))
						continue;

					yield return x;
				}

				// A full page of 250 hits may mean matches were cut off, so the narrower searches
				// from Search.Expand() run after these results.
				if (Items?.Hits?.Length >= HitLimit)
					ExpandSearch = true;
			}

			if (ExpandSearch)
			{
				foreach (var Expanded in Search.Expand())
				{
					await foreach (var x in DiscoverAsync(Expanded).DefaultAwait())
					{
						// Each recursive call keeps its own set, so this outer set drops hits that
						// the broader query already returned.
						if (!SeenIds.Add(x.Id))
							continue;

						yield return x;
					}
				}
			}
		}
    }
}
