/*
 * Lists contacts with one request instead of paging: ListAsync sends the search built by
 * SearchRequests.Max() through PageResponseAsync and streams the returned items.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Connectivity.RocketMatter;

public class ContactEndpoint
: Endpoint<long,
		ContactJson,
		ContactItemResponseJson,
		ContactListResponseJson
	>
{
	protected override string EndpointFragment()
		=> RocketMatterEndpoints.Contact;
	
	protected override string ItemFragment()
		=> RocketMatterEndpoints.ContactGet;

	protected override string PageFragment()
		=> RocketMatterEndpoints.ContactPage;

	public override async IAsyncEnumerable<ContactJson> ListAsync(
			bool? ThrowOnException = null,
			CancellationToken Token = default(CancellationToken)
		)
	{
		var SearchRequest = SearchRequests.Max();

		var Response = await PageResponseAsync(SearchRequest, ThrowOnException, Token)
			.DefaultAwait();

		// A null response or null Data yields an empty sequence instead of throwing, so callers
		// just see no contacts.
		foreach (var item in Response?.Data.EmptyIfNull() ?? [])
		{
			yield return item;
		}
	}
}
