using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

/// <summary>
/// The full record of each listed contact, fetched one by one under the request queue; contacts
/// that come back null are left out.
/// </summary>
public class ContactItemApiQuery : ApiQuery<string, ContactItemJson>
{
	public required ContactSummaryApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<ContactItemJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		=> Cache.ById.Keys.ToAsyncEnumerable()
			.ConvertAsync(x => Concurrent_Http_Requests.InvokeAsync(() => ApiClient.ContactItem.GetAsync(x, Token)), () => AgentConcurrency.Fragile)
			.WhereIsNotNull();
}
