/*
 * Lists an organization's users by building the org user list query from Org.Id, then passing on
 * each user the page walker yields, in the order it yields them.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;

using UniversalMigrator.Connectivity.Cal;

namespace UniversalMigrator.Common.Cal.Caching;

public class OrgUserApiQuery : OrgApiQuery<long, UserJson>
{
	protected override async IAsyncEnumerable<UserJson> GetValuesInternalAsync(ApiClient ApiClient, UserJson User, OrganizationReferenceJson Org, CancellationToken Token)
	{
		ConcurrentPageWalker<long, UserJson> Query = ApiClient
			.OrgUserList(Org.Id)
			.GetQuery<long, UserJson, ListResponseJson<UserJson>>();

		await foreach(UserJson QueryItem in Query)
		{
			yield return QueryItem;
		}
	}
}
