/*
 * Loads the users and the groups of a cabinet's repository from the API and yields them one at a
 * time to the cabinet dictionary cache base class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.NetDocuments.Agents;

using UniversalMigrator.Connectivity.NetDocuments;

public class UserApiCache : CabinetApiDictionaryCache<string, UserJson>
{
	protected override async IAsyncEnumerable<UserJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet)
	{
		// The request is scoped only by the cabinet's repository id, so the CabinetId argument is
		// not used here.
		UserListRequest ListRequest = new()
		{
			RepositoryId = Cabinet.RepositoryId,
		};
		// The whole list is awaited before the first user is yielded.
		UserListResponse Response = await ApiClient.User.ListAsync(ListRequest).DefaultAwait();
		foreach (UserJson User in Response.Members())
		{
			yield return User;
		}
	}
}

public class GroupApiCache : CabinetApiDictionaryCache<string, GroupJson>
{
	protected override async IAsyncEnumerable<GroupJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet)
	{
		GroupListRequest ListRequest = new()
		{
			RepositoryId = Cabinet.RepositoryId,
		};
		// Groups come back as a nullable immutable array rather than a response object.
		ImmutableArray<GroupJson>? Response = await ApiClient.Group.ListAsync(ListRequest).DefaultAwait();
		foreach (GroupJson Group in Response.Value)
		{
			yield return Group;
		}
	}
}
