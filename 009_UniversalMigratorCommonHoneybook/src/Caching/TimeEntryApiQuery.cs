/*
 * Streams the time entries of the given user's default company through the API client.
 */
using Microsoft.Playwright;
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

public class TimeEntryApiQuery : ApiQuery<TimeEntryJson>
{
	/// <summary>
	/// A null Default_Company_Id throws InvalidOperationException before any list request is made;
	/// otherwise the caller's token is passed on.
	/// </summary>
	protected override IAsyncEnumerable<TimeEntryJson> GetValuesAsync(ApiClient ApiClient, UserJson User,
		CancellationToken Token)
		=> ApiClient.ListTimeEntry(User.Default_Company_Id ?? throw new InvalidOperationException())
			.ListAsync(Token);
}
