/*
 * Caches contact report items keyed by long id. The cache is filled by a query that searches
 * contacts in every cached organization and keeps only those whose contact id passes the id
 * filter.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ContactIdApiCache
	: AsyncDictionary<long, ContactReportItemJson, ContactReportItemJson>.FromQuery<ContactIdApiQuery>
{
}

internal class ContactIdApiQuery
	: ContactIdApiQuery_FromSearch;

internal class ContactIdApiQuery_FromSearch
	: ApiQuery<ContactReportItemJson>
{
	public required OrganizationApiCache Orgs
	{
		protected get; init;
	}

	public required UniversalMigrator.Agents.Filter_Ids<ContactPacket, long> Filter
	{
		protected get; init;
	}

	protected override async IAsyncEnumerable<ContactReportItemJson> GetValuesAsync(
		ApiClient             ApiClient,
		CancellationToken     Token)
	{
		// Organizations are searched one after another, and each search runs with Threads set to
		// None. Results therefore arrive grouped by organization, and the filter is checked per
		// item before it is yielded.
		foreach (var org in Orgs.Values)
			await foreach (var party in (ApiClient
				.Contact.SearchAllAsync(org.Id) with { Threads = AgentConcurrency.None })
				.Where(x => Filter.Includes(x.ContactId))
				.DefaultAwait())
			{
				yield return party;
			}
	}
}
