/*
 * Builds the project type cache from the types each cached organization lists as available, with a
 * null list treated as empty. A type shared by several organizations is kept once, by its first
 * occurrence.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ProjectTypeApiCache
	: ApiCache<long, ProjectTypeJson>
{
	public required OrganizationApiCache Organizations
	{
		protected get; init;
	}

	protected override IAsyncEnumerable<ProjectTypeJson> GetValuesAsync(ApiClient ApiClient)
		=> Organizations
			.Values
			.SelectMany(x => x.AvailableProjectTypes.EmptyIfNull(), (x, y) => y)
			.ToList()
			.GroupBy(x => x.Id)
			.Select(x => x.First())
			.ToList()
			.ToAsyncEnumerable();
}
