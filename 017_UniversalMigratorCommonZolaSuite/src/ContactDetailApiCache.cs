using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// Full person and company records, fetched one request per contact in the summary cache.
/// </summary>
public class ContactDetailApiCache : ApiCache<long, ContactBaseJson>
{
	public required ContactSummaryApiCache Cache { protected get; init; }

	/// <summary>
	/// Contacts whose fetch returns null are dropped, so this may hold fewer contacts than the
	/// summary cache.
	/// </summary>
	protected override IAsyncEnumerable<ContactBaseJson> GetValuesAsync(ApiClient ApiClient)
		=> Cache.SafeValues
			.ToAsyncEnumerable()
			.ConvertAsync(x => ApiClient.Contact.GetAsync(x), () => AgentConcurrency.WebRequests)
			.WhereIsNotNull();
}
